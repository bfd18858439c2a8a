/*
 * Lets a fixed set of named objects report what lies next to them. Each frame, an instance whose
 * name matches one of twelve names casts a ray right or down from its position and publishes the
 * hit, the distance and its own transform through static fields. Other scripts can read these
 * without holding a reference. Each name owns one slot, so two objects with the same name
 * overwrite each other, and a reader may see this frame's value or the last one, depending on
 * script order.
 */
using UnityEngine;

public class ForJoin13 : MonoBehaviour {
	
	/// <summary>
	/// Transform of the object that last wrote each slot. It is null until that object's first
	/// Update.
	/// </summary>
	public static Transform MrR;
	public static Transform Mo1R;
	public static Transform Mi3R;
	public static Transform MvR;
	public static Transform MlR;
	public static Transform MtR;
	public static Transform Ml1R;
	public static Transform MnD;
	public static Transform MiD;
	public static Transform Mr1D;
	public static Transform Mi2D;
	public static Transform Ml2D;
	
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any ray is cast.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// Each hit keeps its last value when a ray misses, while its distance becomes infinite, so a
	/// tile moved away no longer reports its old neighbour as adjacent.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit Ho1R;
	public static RaycastHit Hi3R;
	public static RaycastHit HvR;
	public static RaycastHit HlR;
	public static RaycastHit HtR;
	public static RaycastHit Hl1R;
	public static RaycastHit HnD;
	public static RaycastHit HiD;
	public static RaycastHit Hr1D;
	public static RaycastHit Hi2D;
	public static RaycastHit Hl2D;
	
	/// <summary>
	/// Hit distances in world units, or infinity after a miss. Before the first Update they are
	/// zero, since static floats start at zero, which can look like an adjacent hit.
	/// </summary>
	public static float DrR;
	public static float Do1R;
	public static float Di3R;
	public static float DvR;
	public static float DlR;
	public static float DtR;
	public static float Dl1R;
	public static float DnD;
	public static float DiD;
	public static float Dr1D;
	public static float Di2D;
	public static float Dl2D;
	
	void Start () {
		v = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin with z pinned to -1, so rays run in the z = -1 plane
		// whatever the object's depth; an object at (2, 3, 0) casts from (2, 3, -1).
		if (transform.position.z==-1f){
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else {
			v=new Vector3(transform.position.x,transform.position.y,-1f);
		}
		// Names are matched exactly and case-sensitively; an object with any other name casts no
		// ray and writes nothing.
		if(transform.name=="r"){
			RaycastHit hitR;
			// The ray has unlimited range and ignores a collider that contains its origin, so the
			// hit is the nearest other collider to the right.
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				HrR=hitR;
				DrR=hitR.distance;
				// Draws only a one-unit segment in the Scene view, because the direction is a unit
				// vector; it does not show the hit distance.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DrR=Mathf.Infinity;
			}
			// Set on a miss as well, so readers can always find which object this slot's ray
			// belongs to.
			MrR=transform;
		}
		
		if(transform.name=="o1"){
			RaycastHit hitR;
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				Ho1R=hitR;
				Do1R=hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Do1R=Mathf.Infinity;
			}
			Mo1R=transform;
		}
		if(transform.name=="i3"){
			RaycastHit hitR;
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				Hi3R=hitR;
				Di3R=hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Di3R=Mathf.Infinity;
			}
			Mi3R=transform;
		}
		if(transform.name=="v"){
			RaycastHit hitR;
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				HvR=hitR;
				DvR=hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DvR=Mathf.Infinity;
			}
			MvR=transform;
		}
		if(transform.name=="l"){
			RaycastHit hitR;
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				HlR=hitR;
				DlR=hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DlR=Mathf.Infinity;
			}
			MlR=transform;
		}
		if(transform.name=="t"){
			RaycastHit hitR;
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				HtR=hitR;
				DtR=hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DtR=Mathf.Infinity;
			}
			MtR=transform;
		}
		if(transform.name=="l1"){
			RaycastHit hitR;
			if (Physics.Raycast(v,Vector3.right,out hitR)){
				Hl1R=hitR;
				Dl1R=hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dl1R=Mathf.Infinity;
			}
			Ml1R=transform;
		}
		// The remaining five names cast downward instead, filling the D slots the same way.
		if(transform.name=="n"){
			RaycastHit hitD;
			if (Physics.Raycast(v,Vector3.down,out hitD)){
				HnD=hitD;
				DnD=hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DnD=Mathf.Infinity;
			}
			MnD=transform;
		}
		if(transform.name=="i"){
			RaycastHit hitD;
			if (Physics.Raycast(v,Vector3.down,out hitD)){
				HiD=hitD;
				DiD=hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DiD=Mathf.Infinity;
			}
			MiD=transform;
		}
		if(transform.name=="r1"){
			RaycastHit hitD;
			if (Physics.Raycast(v,Vector3.down,out hitD)){
				Hr1D=hitD;
				Dr1D=hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Dr1D=Mathf.Infinity;
			}
			Mr1D=transform;
		}
		if(transform.name=="i2"){
			RaycastHit hitD;
			if (Physics.Raycast(v,Vector3.down,out hitD)){
				Hi2D=hitD;
				Di2D=hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Di2D=Mathf.Infinity;
			}
			Mi2D=transform;
			}
		if(transform.name=="l2"){
			RaycastHit hitD;
			if (Physics.Raycast(v,Vector3.down,out hitD)){
				Hl2D=hitD;
				Dl2D=hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Dl2D=Mathf.Infinity;
			}
			Ml2D=transform;
			}
	}
}

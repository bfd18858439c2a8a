/*
 * Each frame, every object with this component casts a ray from its x and y position at depth z =
 * -1, rightward or downward depending on its exact object name. It then publishes the hit, the
 * distance and its own transform through static fields. Because the fields are static, other
 * scripts can read the latest result for each name. If several objects share a name, the one
 * updated last in the frame wins.
 */
using UnityEngine;

public class ForJoin77 : MonoBehaviour {

	/// <summary>
	/// These transform slots record which object last ran the check for that name and direction,
	/// and they are set every frame whether or not the ray hit.
	/// </summary>
	public static Transform MiR;
	public static Transform Ma2R;
	public static Transform Mn2R;
	public static Transform MdR;
	public static Transform Mo3R;
	public static Transform Ma3R;
	public static Transform MuD;
	public static Transform Mi2D;
	public static Transform Mo3D;
	public static Transform MiD;
	public static Transform MeD;
	public static Transform MgD;
	public static Transform Mu2D;
	/// <summary>
	/// This is the ray origin, rebuilt at the start of each Update before any cast.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Raycast hit slots are only overwritten when the ray hits something. After a miss they keep
	/// the last hit, while the distance slots become infinite.
	/// </summary>
	public static RaycastHit HiR;
	public static RaycastHit Ha2R;
	public static RaycastHit Hn2R;
	public static RaycastHit HdR;
	public static RaycastHit Ho3R;
	public static RaycastHit Ha3R;
	public static RaycastHit HuD;
	public static RaycastHit Hi2D;
	public static RaycastHit Ho3D;
	public static RaycastHit HiD;
	public static RaycastHit HeD;
	public static RaycastHit HgD;
	public static RaycastHit Hu2D;

	/// <summary>
	/// Distance slots hold hit.distance measured from the z = -1 origin, or Mathf.Infinity after a
	/// miss. Before the matching object's first Update they keep the float default of 0.
	/// </summary>
	public static float DiR;
	public static float Da2R;
	public static float Dn2R;
	public static float DdR;
	public static float Do3R;
	public static float Da3R;
	public static float DuD;
	public static float Di2D;
	public static float Do3D;
	public static float DiD;
	public static float DeD;
	public static float DgD;
	public static float Du2D;
	// Use this for initialization
	void Start () {
		v= transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin, the object's x and y with z fixed at -1, so position
		// (3, 2, 0) gives (3, 2, -1). A collider must cross that depth to be hit.
		if(transform.position.z==-1){
			v= new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v= new Vector3(transform.position.x,transform.position.y,-1.0f);
		}
		// Names are compared exactly and case-sensitively, and an object whose name matches none
		// of the checks casts nothing. The raycast has no length limit, but DrawRay shows only a
		// unit-length line in the Scene view.
		if(transform.name=="i"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HiR=hit;
				DiR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}else{
				DiR=Mathf.Infinity;
			}
			
			MiR=transform;
			
		}
		if(transform.name=="a2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ha2R=hit;
				Da2R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}else{
				Da2R=Mathf.Infinity;
			}
			
			Ma2R=transform;
			
		}
		if(transform.name=="n2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Hn2R=hit;
				Dn2R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}else{
				Dn2R=Mathf.Infinity;
			}
			
			Mn2R=transform;
			
		}
		if(transform.name=="d"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HdR=hit;
				DdR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}else{
				DdR=Mathf.Infinity;
			}
			
			MdR=transform;
			
		}
		if(transform.name=="o3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ho3R=hit;
				Do3R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}else{
				Do3R=Mathf.Infinity;
			}
			
			Mo3R=transform;
			
		}
		if(transform.name=="a3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ha3R=hit;
				Da3R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}else{
				Da3R=Mathf.Infinity;
			}
			
			Ma3R=transform;
			
		}
		// From here the rays point down. Objects named "i" and "o3" also have rightward checks
		// above, so each of them fills both a right slot and a down slot every frame.
		if(transform.name=="u"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HuD=hit;
				DuD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				DuD=Mathf.Infinity;
			}
			
			MuD=transform;
			
		}
		
		if(transform.name=="i2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Hi2D=hit;
				Di2D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				Di2D=Mathf.Infinity;
			}
			
			Mi2D=transform;
			
		}
		
		if(transform.name=="o3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Ho3D=hit;
				Do3D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				Do3D=Mathf.Infinity;
			}
			
			Mo3D=transform;
			
		}
		if(transform.name=="o3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Ho3D=hit;
				Do3D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				Do3D=Mathf.Infinity;
			}
			
			Mo3D=transform;
			
		}
		if(transform.name=="i"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HiD=hit;
				DiD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				DiD=Mathf.Infinity;
			}
			
			MiD=transform;
			
		}
		if(transform.name=="e"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HeD=hit;
				DeD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				DeD=Mathf.Infinity;
			}
			
			MeD=transform;
			
		}
		if(transform.name=="g"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HgD=hit;
				DgD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				DgD=Mathf.Infinity;
			}
			
			MgD=transform;
			
		}
		if(transform.name=="u2"){
			RaycastHit hit;
			// The distance along a downward ray is the drop to the first collider below, so an
			// origin at y = 5 and a surface at y = 2 gives 3.
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Hu2D=hit;
				Du2D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}else{
				Du2D=Mathf.Infinity;
			}
			
			Mu2D=transform;
			
		}
	}
}

/*
 * Every frame, each object whose name is one of eight given names casts a physics ray from its own
 * position, with z set to -1. Names r, a1, i1, x and l1 cast to the right, while c, t3 and a cast
 * downward. Each cast writes the hit, its distance and the caster's transform into static fields
 * keyed by that name. Because the fields are static, two objects with the same name write into one
 * slot, and the last to update in a frame wins. Objects with any other name do nothing in Update.
 */
using UnityEngine;

public class ForJoin138 : MonoBehaviour
{
	/// <summary>
	/// Each of these stays null until an object with the matching name has run Update once.
	/// </summary>
	public static Transform MrR;
	public static Transform Ma1R;
	public static Transform Mi1R;
	public static Transform MxR;
	public static Transform Ml1R;
	public static Transform MaD;
	public static Transform McD;
	public static Transform Mt3D;

    /// <summary>
    /// Ray origin, rebuilt at the start of every Update before any cast reads it.
    /// </summary>
    Vector3 v;

	public static RaycastHit HrR;
	public static RaycastHit Ha1R;
	public static RaycastHit Hi1R;
	public static RaycastHit HxR;
	public static RaycastHit Hl1R;
	public static RaycastHit HaD;
	public static RaycastHit HcD;
	public static RaycastHit Ht3D;
	
	/// <summary>
	/// Each distance is 0 until its object's first Update and Mathf.Infinity after a miss.
	/// </summary>
	public static float DrR;
	public static float Da1R;
	public static float Di1R;
	public static float DxR;
	public static float Dl1R;
	public static float DaD;
	public static float DcD;
	public static float Dt3D;

    
    void Start() {
        v = transform.position;
    }

	void Update () 
	{
            // Both branches yield (x, y, -1); for example, position (3, 2, 5) gives origin (3, 2,
            // -1).
            if (transform.position.z == -1) {
                v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            } else {
                v = new Vector3(transform.position.x, transform.position.y, -1f);
            }
		
			if(transform.name=="r"){
				RaycastHit hit;
				// When the ray misses, the last hit stays in the statics and the distance becomes
				// infinite.
				if (Physics.Raycast(v,Vector3.right, out hit)){
					HrR=hit;
            		DrR=hit.distance;	
			    	// Draws only a unit-length segment in the editor, whatever the hit distance.
			    	Debug.DrawRay(v,Vector3.right,Color.red );
				}else{
            		DrR=Mathf.Infinity;
				}
				MrR=transform;
			}
			if(transform.name=="a1"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.right, out hit)){
					Ha1R=hit;
            		Da1R=hit.distance;	
			    	Debug.DrawRay(v,Vector3.right,Color.red );
				}else{
            		Da1R=Mathf.Infinity;
				}
				Ma1R=transform;
			}
			if(transform.name=="i1"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.right, out hit)){
					Hi1R=hit;
            		Di1R=hit.distance;	
			    	Debug.DrawRay(v,Vector3.right,Color.red );
				}else{
            		Di1R=Mathf.Infinity;
				}
				Mi1R=transform;
			}
			if(transform.name=="x"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.right, out hit)){
					HxR=hit;
            		DxR=hit.distance;	
			    	Debug.DrawRay(v,Vector3.right,Color.red );
				}else{
            		DxR=Mathf.Infinity;
				}
				MxR=transform;
			}
			if(transform.name=="l1"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.right, out hit)){
					Hl1R=hit;
            		Dl1R=hit.distance;	
			    	Debug.DrawRay(v,Vector3.right,Color.red );
				}else{
            		Dl1R=Mathf.Infinity;
				}
				Ml1R=transform;
			}	
			// The rays from here on point down, so these three fill the D fields instead of the R
			// fields.
			if(transform.name=="c"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.down, out hit)){
					HcD=hit;
            		DcD=hit.distance;	
			    	Debug.DrawRay(v,Vector3.down,Color.red );
				}else{
            		DcD=Mathf.Infinity;
				}
				McD=transform;
			}
			if(transform.name=="t3"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.down, out hit)){
					Ht3D=hit;
            		Dt3D=hit.distance;	
			    	Debug.DrawRay(v,Vector3.down,Color.red );
				}else{
            		Dt3D=Mathf.Infinity;
				}
				Mt3D=transform;
			}
			if(transform.name=="a"){
				RaycastHit hit;
				if (Physics.Raycast(v,Vector3.down, out hit)){
					HaD=hit;
            		DaD=hit.distance;	
					Debug.DrawRay(v,Vector3.down,Color.red );
				}else{
            		DaD=Mathf.Infinity;
				}
				MaD=transform;
			}
	}
}

/*
 * Casts one ray per frame from an object chosen by its name and publishes the result in static
 * fields that any other script can read. Update picks the block by the GameObject's name: seven
 * names cast toward +x, eight toward -y, and any other name casts nothing. The ray starts at the
 * object's x and y with z pinned to -1, so all rays travel in one plane whatever the object's own
 * depth. For a matched name, the hit, its distance and the object's transform go into the fields
 * with that name's suffix.
 */
using UnityEngine;

public class ForJoin8 : MonoBehaviour {

	/// <summary>
	/// Transforms of the objects that last ran a matching block; each stays null until an object
	/// with that name has updated once. Names ending in R are filled by rightward casts, those
	/// ending in D by downward ones.
	/// </summary>
	public static Transform MnR, MlR,MoR, Md1R, MuR, Mn4R, Ml1R;    
	public static Transform Me1D, Me3D, MvD, MtD, MaD, Ma1D, Ma3D, Mi4D;

	/// <summary>
	/// Ray origin, rebuilt in every Update before any cast.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Static, so if two objects share a name, the one that updates later in the frame overwrites
	/// the other's hit.
	/// </summary>
	public static RaycastHit HnR, HlR, HoR, Hd1R, HuR, Hn4R, Hl1R;
	public static RaycastHit He1D, He3D, HvD, HtD, HaD, Ha1D, Ha3D, Hi4D;

	/// <summary>
	/// Distances in world units; they read zero until the first Update, so a check like DnR &lt; 1f
	/// is true before any cast has run.
	/// </summary>
	public static float DnR, DlR, DoR, Dd1R,DuR, Dn4R, Dl1R;
	public static float De1D, De3D, DvD, DtD, DaD, Da1D, Da3D, Di4D;

	// Use this for initialization
	void Start () 
	{
		v = transform.position; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches give a z of -1: a position of (3, 2, 0) yields the origin (3, 2, -1), and
		// (3, 2, -1) is copied as is.
		if(transform.position.z== -1f)
		{
			
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else{
			
			v = new Vector3(transform.position.x, transform.position.y, -1f);
			
		}if(transform.name == "l1"){

			// Names are compared exactly and case-sensitively, so an instantiated copy whose name
			// ends in "(Clone)" matches no block.
			RaycastHit hit0;
			// On a miss the H fields keep the value from the last hit and the D fields become
			// infinite, so no stale distance stays.
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				
				Hl1R = hit0;
				Dl1R = hit0.distance;
				
				// Vector3.right has length 1, so this draws a unit segment rather than the full
				// distance to the hit, and only in the Scene view.
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				Dl1R = Mathf.Infinity;
			}
			// The transform is stored on a hit and on a miss alike.
			Ml1R = transform;
			
		}if(transform.name == "n"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				HnR = hit0;
				DnR = hit0.distance;
				
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				DnR = Mathf.Infinity;
			}
			MnR = transform;
			
		}
		
		if(transform.name == "l"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				HlR = hit0;
				DlR = hit0.distance;
				
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				DlR = Mathf.Infinity;
			}
			MlR = transform;
			
		}
		
		if(transform.name == "o"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				HoR = hit0;
				DoR = hit0.distance;
				
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				DoR = Mathf.Infinity;
			}
			MoR = transform;
			
		}
		
		if(transform.name == "d1"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				Hd1R = hit0;
				Dd1R = hit0.distance;
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				Dd1R = Mathf.Infinity;
			}
			Md1R = transform;
			
		}
		
		if(transform.name == "u"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				HuR = hit0;
				DuR = hit0.distance;
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				DuR = Mathf.Infinity;
			}
			MuR = transform;
			
		}	if(transform.name == "n4"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.right, out hit0)){
				Hn4R = hit0;
				Dn4R = hit0.distance;
				
				Debug.DrawRay (v,Vector3.right, Color.red);
			}else{
				Dn4R = Mathf.Infinity;
			}
			Mn4R = transform;
			
		}
		

		// From here the casts go along Vector3.down and fill the D fields instead of the R ones.
		if(transform.name == "e1"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				He1D = hit0;
				De1D = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				De1D = Mathf.Infinity;
			}
			Me1D = transform;
			
		}
		
		if(transform.name == "e3"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				He3D = hit0;
				De3D = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
			
		}
		
		if(transform.name == "v"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				HvD = hit0;
				DvD = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				DvD = Mathf.Infinity;
			}
			MvD = transform;
			
		}
		
		if(transform.name == "t"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				HtD = hit0;
				DtD = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				DtD = Mathf.Infinity;
			}
			MtD = transform;
			
		}
		
		if(transform.name == "a"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				HaD = hit0;
				DaD = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				DaD = Mathf.Infinity;
			}
			MaD = transform;
			
		}
		
		if(transform.name == "a1"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				Ha1D = hit0;
				Da1D = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform;
			
		}
		
		if(transform.name == "a3"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				Ha3D = hit0;
				Da3D = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
			
		}
		
		// Every name test runs each frame with no early exit, though at most one can match a given
		// object.
		if(transform.name == "i4"){
			
			RaycastHit hit0;
			if(Physics.Raycast(v,Vector3.down, out hit0)){
				Hi4D = hit0;
				Di4D = hit0.distance;
				
				Debug.DrawRay (v,Vector3.down, Color.red);
			}else{
				Di4D = Mathf.Infinity;
			}
			Mi4D = transform;
		} 
	}
}

/*
 * Each frame, an object carrying this script casts one ray from its own x and y at depth z = -1,
 * rightward or downward depending on its name. It then publishes the hit, the hit distance and its
 * own transform into static fields, so other code can read them without a reference to the
 * instance. Every name checked below writes the M, H and D fields with the matching suffix, and
 * "s1" is the only name that casts both ways. An object whose name matches none of the checks does
 * nothing, and all fields stay at zero or default until the matching object's first Update.
 */
using UnityEngine;

public class ForJoin133 : MonoBehaviour {
	/// <summary>
	/// These are static and shared by every instance, so if two objects carry the same name, each
	/// field holds whatever the later of their Updates wrote that frame.
	/// </summary>
	public static Transform MoR;
	public static Transform MlR;
	public static Transform Ms1R;
	public static Transform Mn1R;
	public static Transform Mi2R;
	public static Transform Ma1R;
	public static Transform Mt2R;
	public static Transform Mi3R;
	public static Transform Mi4R;
	public static Transform MeD;
	public static Transform Ms1D;
	public static Transform Mi1D;
	public static Transform Me1D;
	public static Transform MmD;
	public static Transform Mn3D;
	public static Transform Ma2D;
	public static Transform Ml1D;

	/// <summary>
	/// Ray origin for the current frame; the value set in Start is replaced at the top of every
	/// Update before any cast uses it.
	/// </summary>
	Vector3 v;
	public static RaycastHit HoR;
	public static RaycastHit HlR;
	public static RaycastHit Hs1R;
	public static RaycastHit Hn1R;
	public static RaycastHit Hi2R;
	public static RaycastHit Ha1R;
	public static RaycastHit Ht2R;
	public static RaycastHit Hi3R;
	public static RaycastHit Hi4R;
	public static RaycastHit HeD;
	public static RaycastHit Hs1D;
	public static RaycastHit Hi1D;
	public static RaycastHit He1D;
	public static RaycastHit HmD;
	public static RaycastHit Hn3D;
	public static RaycastHit Ha2D;
	public static RaycastHit Hl1D;
	public static float DoR;
	public static float DlR;
	public static float Ds1R;
	public static float Dn1R;
	public static float Di2R;
	public static float Da1R;
	public static float Dt2R;
	public static float Di3R;
	public static float Di4R;
	public static float DeD;
	public static float Ds1D;
	public static float Di1D;
	public static float De1D;
	public static float DmD;
	public static float Dn3D;
	public static float Da2D;
	public static float Dl1D;
	
	void Start () {
		v=transform.position;
	}
	
	void Update () {
		// Both branches give the same point, the position with z forced to -1: (2, 3, 0) becomes
		// (2, 3, -1), and (2, 3, -1) stays as it is. Because both directions lie in the x-y plane,
		// the ray can only meet colliders that reach z = -1.
		if(transform.position.z==-1f){
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v=new Vector3(transform.position.x,transform.position.y,-1f);
		}
		// These are separate ifs rather than else-ifs, so one name can match more than one block,
		// as "s1" does here and again in the downward section.
		if(transform.name=="o"){
			RaycastHit hit  ;
			// On a miss the hit keeps the last frame's value and the distance becomes infinite, so
			// a tile that moved away no longer reports its old neighbour.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HoR=hit;
				// Raycast with no maximum distance searches without limit; for an origin at x = 2
				// and a neighbour whose collider starts at x = 3.5, this stores 1.5.
				DoR=hit.distance;
				// DrawRay draws a one-unit line in the Scene view regardless of the hit distance
				// and has no effect on the stored values.
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DoR=Mathf.Infinity;
			}
			// The transform is stored whether or not the ray hit, so a reader may find this
			// transform paired with an infinite distance.
			MoR=transform;
		}
		if(transform.name=="l"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HlR=hit;
				DlR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DlR=Mathf.Infinity;
			}
			MlR=transform;
		}
		if(transform.name=="s1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hs1R=hit;
				Ds1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Ds1R=Mathf.Infinity;
			}
			Ms1R=transform;
		}
		if(transform.name=="n1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hn1R=hit;
				Dn1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Dn1R=Mathf.Infinity;
			}
			Mn1R=transform;
		}
		if(transform.name=="a1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ha1R=hit;
				Da1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Da1R=Mathf.Infinity;
			}
			Ma1R=transform;
		}
		if(transform.name=="i2"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hi2R=hit;
				Di2R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Di2R=Mathf.Infinity;
			}
			Mi2R=transform;
		}
		if(transform.name=="t2"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ht2R=hit;
				Dt2R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Dt2R=Mathf.Infinity;
			}
			Mt2R=transform;
		}
		if(transform.name=="i3"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hi3R=hit;
				Di3R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Di3R=Mathf.Infinity;
			}
			Mi3R=transform;
		}
		if(transform.name=="i4"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hi4R=hit;
				Di4R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Di4R=Mathf.Infinity;
			}
			Mi4R=transform;
		}
		if(transform.name=="e"){
			RaycastHit hit  ;
			// Downward casts measure the drop in y from v to the first collider below: an origin
			// at y = 3 above a collider whose top is at y = 2 gives 1.
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HeD=hit;
				DeD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DeD=Mathf.Infinity;
			}
			MeD=transform;
		}
		// Same object as the rightward "s1" block but separate fields, so after its Update Ms1R
		// and Ms1D refer to the same transform.
		if(transform.name=="s1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Hs1D=hit;
				Ds1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Ds1D=Mathf.Infinity;
			}
			Ms1D=transform;
		}
		if(transform.name=="i1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Hi1D=hit;
				Di1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Di1D=Mathf.Infinity;
			}
			Mi1D=transform;
		}
		if(transform.name=="e1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				He1D=hit;
				De1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				De1D=Mathf.Infinity;
			}
			Me1D=transform;
		}
		if(transform.name=="m"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HmD=hit;
				DmD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DmD=Mathf.Infinity;
			}
			MmD=transform;
		}
		if(transform.name=="n3"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Hn3D=hit;
				Dn3D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Dn3D=Mathf.Infinity;
			}
			Mn3D=transform;
		}
		if(transform.name=="l1"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Hl1D=hit;
				Dl1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Dl1D=Mathf.Infinity;
			}
			Ml1D=transform;
		}
		if(transform.name=="a2"){
			RaycastHit hit  ;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Ha2D=hit;
				Da2D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Da2D=Mathf.Infinity;
			}
			Ma2D=transform;
		}
	}
}

/*
 * Every frame, each object with this behaviour casts a ray from its own position, moved onto the
 * plane z = -1, and stores the result in static fields picked by the object's name. The names i,
 * n1, a, a1, r, e2, z and e3 cast to the right and fill the fields ending in R. The names b1, a,
 * d, t, r1, c1, r2 and l cast downward and fill the fields ending in D. For each name it stores
 * the hit, its distance and the object's transform, so other code can read them without a
 * reference to this component. The fields are static, so two objects with the same name overwrite
 * each other, and whichever updates later in the frame wins.
 */
using UnityEngine;

public class ForJoin183 : MonoBehaviour
{
	public static Transform Mn1R;//n1 icindeki yazilar the print on the letters in nl
	public static Transform MaR;
	public static Transform Ma1R;
	public static Transform MrR;
	public static Transform MiR;
	public static Transform Me2R;
	public static Transform MzR;	
	public static Transform Me3R;
	public static Transform MlD; 
	public static Transform Mb1D; 
	public static Transform MaD;
	public static Transform MdD; 
	public static Transform MtD;
	public static Transform Mr1D;
	public static Transform Mc1D;
	public static Transform Mr2D;
	/// <summary>
	/// This is the ray origin: the object's x and y with z set to -1. It is rebuilt at the start of
	/// every Update, so the value set in Start is replaced before any ray uses it.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit is written only when the ray hits something, so after a miss it keeps the last hit's
	/// value rather than being cleared; the distance becomes infinite.
	/// </summary>
	public static RaycastHit Hn1R; 
	public static RaycastHit HaR;
	public static RaycastHit Ha1R;
	public static RaycastHit HrR;
	public static RaycastHit HiR; 
	public static RaycastHit He2R;
	public static RaycastHit HzR;
	public static RaycastHit He3R;
	public static RaycastHit HlD; 
	public static RaycastHit Hb1D; 
	public static RaycastHit HaD;
	public static RaycastHit HdD; 
	public static RaycastHit HtD;
	public static RaycastHit Hr1D;
	public static RaycastHit Hc1D;
	public static RaycastHit Hr2D;
	/// <summary>
	/// Each distance is the hit distance, or Mathf.Infinity after a miss. It stays 0 until the
	/// first Update of a matching object.
	/// </summary>
	public static float Dn1R;
	public static float DaR;
	public static float Da1R;
	public static float DrR;
	public static float DiR;
	public static float De2R;
	public static float DzR;
	public static float De3R;

	public static float DlD;
	public static float Db1D;
	public static float DaD; 
	public static float DdD;
	public static float DtD; 
	public static float Dr1D;
	public static float Dc1D; 
	public static float Dr2D;


	void Start () {
		v=transform.position;
			}

	
	void Update () {
		// Both branches give (x, y, -1). For example, a position of (2, 3, 0) becomes an origin of
		// (2, 3, -1).
		if (transform.position.z == -1)
						v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
				else
						v = new Vector3 (transform.position.x, transform.position.y, -1.0f);

		// Names are compared exactly and with case, so any other name casts no ray and touches no
		// field.
		if(transform.name=="i"){
		RaycastHit Hi;
		// The raycast has no length limit and uses the default layers. DrawRay shows only a
		// one-unit stub in the Scene view, because the direction is a unit vector.
		if(Physics.Raycast(v,Vector3.right,out Hi)){HiR =Hi;DiR=Hi.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DiR=Mathf.Infinity;}
		MiR=transform;
		}
		
		if(transform.name=="n1"){
			RaycastHit Hn1;
			if(Physics.Raycast(v,Vector3.right,out Hn1)){Hn1R =Hn1;Dn1R=Hn1.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{Dn1R=Mathf.Infinity;}
			Mn1R=transform;
		}
		if(transform.name=="a"){
			RaycastHit Ha;
			if(Physics.Raycast(v,Vector3.right,out Ha)){HaR =Ha;DaR=Ha.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DaR=Mathf.Infinity;}
			MaR=transform;	
		}
		if(transform.name=="a1"){
			RaycastHit Ha1;
			if(Physics.Raycast(v,Vector3.right,out Ha1)){Ha1R =Ha1;Da1R=Ha1.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{Da1R=Mathf.Infinity;}
			Ma1R=transform;	
		}
		if(transform.name=="r"){
			RaycastHit Hr;
			if(Physics.Raycast(v,Vector3.right,out Hr)){HrR =Hr;DrR=Hr.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DrR=Mathf.Infinity;}
			MrR=transform;	
		}
		if(transform.name=="e2"){
			RaycastHit He2;
			if(Physics.Raycast(v,Vector3.right,out He2)){He2R =He2;De2R=He2.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{De2R=Mathf.Infinity;}
			Me2R=transform;	
		}
		if(transform.name=="z"){
			RaycastHit Hz;
			if(Physics.Raycast(v,Vector3.right,out Hz)){HzR =Hz;DzR=Hz.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DzR=Mathf.Infinity;}
			MzR=transform;	
		}
		if(transform.name=="e3"){
			RaycastHit He3;
			if(Physics.Raycast(v,Vector3.right,out He3)){He3R =He3;De3R=He3.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{De3R=Mathf.Infinity;}
			Me3R=transform;	
		}
		
		if(transform.name=="b1"){
			RaycastHit Hb1;
			if(Physics.Raycast(v,Vector3.down,out Hb1)){Hb1D =Hb1;Db1D=Hb1.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Db1D=Mathf.Infinity;}
			Mb1D=transform;	
		}
		// An object named "a" also matched the right-facing block above. In the same frame it
		// fills both the R fields and the D fields from one origin.
		if(transform.name=="a"){
			RaycastHit Ha;
			if(Physics.Raycast(v,Vector3.down,out Ha)){HaD =Ha;DaD=Ha.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DaD=Mathf.Infinity;}
			MaD=transform;	
		}
		if(transform.name=="d"){
			RaycastHit Hd;
			if(Physics.Raycast(v,Vector3.down,out Hd)){HdD =Hd;DdD=Hd.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DdD=Mathf.Infinity;}
			MdD=transform;	
		}
		if(transform.name=="t"){
			RaycastHit Ht;
			if(Physics.Raycast(v,Vector3.down,out Ht)){HtD =Ht;DtD=Ht.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DtD=Mathf.Infinity;}
			MtD=transform;	
		}
		if(transform.name=="r1"){
			RaycastHit Hr1;
			if(Physics.Raycast(v,Vector3.down,out Hr1)){Hr1D =Hr1;Dr1D=Hr1.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Dr1D=Mathf.Infinity;}
			Mr1D=transform;	
		}
		if(transform.name=="c1"){
			RaycastHit Hc1;
			if(Physics.Raycast(v,Vector3.down,out Hc1)){Hc1D =Hc1;Dc1D=Hc1.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Dc1D=Mathf.Infinity;}
			Mc1D=transform;	
		}
		if(transform.name=="r2"){
			RaycastHit Hr2;
			if(Physics.Raycast(v,Vector3.down,out Hr2)){Hr2D =Hr2;Dr2D=Hr2.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Dr2D=Mathf.Infinity;}
			Mr2D=transform;	
		}
		// The l block runs last, but only one name block applies to a given object. The exception
		// is "a", so this order does not change any result.
		if(transform.name=="l"){
			RaycastHit Hl;
			if(Physics.Raycast(v,Vector3.down,out Hl)){HlD =Hl;DlD=Hl.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DlD=Mathf.Infinity;}
			MlD=transform;	
		}
	}
}

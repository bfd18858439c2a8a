/*
 * Each object carrying this script casts a ray from its own position every frame and publishes the
 * nearest hit through static fields shared by all instances. The object's name picks the slot: a,
 * o, d2, o2 and i3 cast right, while t, r, g, z, o, c1, d, a3, t2, e2, v and p cast down, so o
 * fills two slots. Each slot holds the hit, its distance and the casting transform, so other code
 * can read them without a reference to the object. If two objects share a name, whichever updates
 * last in a frame overwrites the slot.
 */
using UnityEngine;

public class ForJoin182 : MonoBehaviour {
	/// <summary>
	/// Each of these stays null until an object with the matching name has run Update.
	/// </summary>
	public static Transform MaR;public static Transform MoR;public static Transform Md2R;public static Transform Mo2R;public static Transform Mi3R;
	public static Transform MtD;public static Transform MrD;public static Transform MgD;public static Transform MzD;public static Transform MoD;
	public static Transform Mc1D;public static Transform MdD;public static Transform Ma3D;public static Transform Mt2D;public static Transform Me2D;
	public static Transform MvD;public static Transform MpD;
	/// <summary>
	/// This is the ray origin, rebuilt from the current position every frame.
	/// </summary>
	Vector3 v;
	public static RaycastHit HaR;public static RaycastHit HoR;public static RaycastHit Hd2R;public static RaycastHit Ho2R;public static RaycastHit Hi3R;
	public static RaycastHit HtD;public static RaycastHit HrD;public static RaycastHit HgD;public static RaycastHit HzD;public static RaycastHit HoD;
	public static RaycastHit Hc1D;public static RaycastHit HdD;public static RaycastHit Ha3D;public static RaycastHit Ht2D;public static RaycastHit He2D;
	public static RaycastHit HvD;public static RaycastHit HpD;
	/// <summary>
	/// These are distances in world units to the last hit. They stay 0 before any cast and become
	/// infinity once a ray misses.
	/// </summary>
	public static float DaR;public static float DoR;public static float Dd2R;public static float Do2R;public static float Di3R;
	public static float DtD;public static float DrD;public static float DgD;public static float DzD;public static float DoD;
	public static float Dc1D;public static float DdD;public static float Da3D;public static float Dt2D;public static float De2D;
	public static float DvD;public static float DpD;
	/// <summary>
	/// This value is replaced in the first Update before any ray uses it.
	/// </summary>
	void Start(){v=transform.position;}
	void Update () {
		// Both branches give the position with z set to -1, so every ray starts on the same depth
		// plane. For example, (3, 2, 0) becomes (3, 2, -1).
		if(transform.position.z==-1f){v=new Vector3(transform.position.x,transform.position.y,transform.position.z);}
		else{v=new Vector3(transform.position.x,transform.position.y,-1);}
		if(transform.name=="a"){RaycastHit hit;
			// When the ray hits nothing, the previous hit is left in place and the distance becomes
			// infinite.
			if(Physics.Raycast(v, Vector3.right, out hit)){
				// The debug line is always one unit long, not the hit distance.
				HaR=hit;DaR=hit.distance;Debug.DrawRay(v, Vector3.right*1, Color.red);}else{DaR=Mathf.Infinity;}
			MaR=transform;}
		// An object named o passes this check and also the downward check further on, so one
		// object fills both MoR and MoD.
		if(transform.name=="o"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HoR=hit;DoR=hit.distance;Debug.DrawRay(v, Vector3.right*1, Color.red);}else{DoR=Mathf.Infinity;}
			MoR=transform;}
		if(transform.name=="d2"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hd2R=hit;Dd2R=hit.distance;Debug.DrawRay(v, Vector3.right*1, Color.red);}else{Dd2R=Mathf.Infinity;}
			Md2R=transform;}
		if(transform.name=="o2"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ho2R=hit;Do2R=hit.distance;Debug.DrawRay(v, Vector3.right*1, Color.red);}else{Do2R=Mathf.Infinity;}
			Mo2R=transform;}
		if(transform.name=="i3"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hi3R=hit;Di3R=hit.distance;Debug.DrawRay(v, Vector3.right*1, Color.red);}else{Di3R=Mathf.Infinity;}
			Mi3R=transform;}
		if(transform.name=="t"){RaycastHit hit;
			// From here on, rays point along negative y instead of positive x.
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HtD=hit;DtD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DtD=Mathf.Infinity;}
			MtD=transform;}
		if(transform.name=="r"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HrD=hit;DrD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DrD=Mathf.Infinity;}
			MrD=transform;}
		if(transform.name=="g"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HgD=hit;DgD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DgD=Mathf.Infinity;}
			MgD=transform;}
		if(transform.name=="z"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HzD=hit;DzD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DzD=Mathf.Infinity;}
			MzD=transform;}
		// This second block for o uses a fresh local hit, so the right-facing result stored above
		// is not disturbed.
		if(transform.name=="o"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HoD=hit;DoD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DoD=Mathf.Infinity;}
			MoD=transform;}
		if(transform.name=="c1"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hc1D=hit;Dc1D=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{Dc1D=Mathf.Infinity;}
			Mc1D=transform;}
		if(transform.name=="d"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HdD=hit;DdD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DdD=Mathf.Infinity;}
			MdD=transform;}
		if(transform.name=="a3"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ha3D=hit;Da3D=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{Da3D=Mathf.Infinity;}
			Ma3D=transform;}
		if(transform.name=="t2"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ht2D=hit;Dt2D=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{Dt2D=Mathf.Infinity;}
			Mt2D=transform;}
		if(transform.name=="e2"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				He2D=hit;De2D=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{De2D=Mathf.Infinity;}
			Me2D=transform;}
		if(transform.name=="v"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HvD=hit;DvD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DvD=Mathf.Infinity;}
			MvD=transform;}
		// A name that matches none of these checks casts no ray and changes no static field.
		if(transform.name=="p"){RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HpD=hit;DpD=hit.distance;Debug.DrawRay(v, Vector3.down*1, Color.red);}else{DpD=Mathf.Infinity;}
			MpD=transform;}
	}
}

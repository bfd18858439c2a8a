/*
 * Each frame, each instance moves its position onto the plane z = -1 and casts one ray from there.
 * If its GameObject name matches a listed name, it casts rightward or downward and stores the
 * nearest hit, the distance and its own Transform in the static slot for that name. The fields are
 * static, so all instances share one set and any script can read them. Two objects with the same
 * name overwrite each other in whatever order Unity runs their Update calls.
 */
using UnityEngine;

public class ForJoin108 : MonoBehaviour {
	/// <summary>
	/// Fields with the same trailing number form one slot: the M field holds the Transform that
	/// cast the ray, and the H and D fields with that number hold its hit and distance. The
	/// Transform is written every frame, whether or not the ray hit.
	/// </summary>
	public static Transform MsR;//1
	public static Transform Ma2R;//2
	public static Transform McR;//3
	public static Transform MpR;//4
	public static Transform Mt1R;//5
	public static Transform Mi1R;//6
	public static Transform Mt2R;//7
	public static Transform Mt3R;//8
	public static Transform MlD;//9
	public static Transform MmD;//10
	public static Transform Ml1D;//11
	public static Transform Ms1D;//12
	public static Transform Mi1D;//13
	public static Transform Mb2D;//14
	public static Transform Mr3D;//15
	public static Transform MfD;//16
	public static Transform Mm2D;//17

	/// <summary>
	/// The ray origin. It is rebuilt at the start of every Update, before any cast reads it.
	/// </summary>
	Vector3 v;

	public static RaycastHit HsR;//1
	public static RaycastHit Ha2R;//2
	public static RaycastHit HcR;//3
	public static RaycastHit HpR;//4
	public static RaycastHit Ht1R;//5
	public static RaycastHit Hi1R;//6
	public static RaycastHit Ht2R;//7
	public static RaycastHit Ht3R;//8
	public static RaycastHit HlD;//9
	public static RaycastHit HmD;//10
	public static RaycastHit Hl1D;//11
	public static RaycastHit Hs1D;//12
	public static RaycastHit Hi1D;//13
	public static RaycastHit Hb2D;//14
	public static RaycastHit Hr3D;//15
	public static RaycastHit HfD;//16
	public static RaycastHit Hm2D;//17

	/// <summary>
	/// A distance field is either a hit distance in world units or Mathf.Infinity, so a reader can
	/// compare it against a threshold without checking separately for a miss.
	/// </summary>
	public static float DsR;//1
	public static float Da2R;//2
	public static float DcR;//3
	public static float DpR;//4
	public static float Dt1R;//5
	public static float Di1R;//6
	public static float Dt2R;//7
	public static float Dt3R;//8
	public static float DlD;//9
	public static float DmD;//10
	public static float Dl1D;//11
	public static float Ds1D;//12
	public static float Di1D;//13
	public static float Db2D;//14
	public static float Dr3D;//15
	public static float DfD;//16
	public static float Dm2D;//17



	void Start () {
		v = transform.position;
	}
	
	void Update () {
		// Both branches put the origin at (x, y, -1). An object at (3, 2, 0) casts from (3, 2,
		// -1), and one already at (3, 2, -1) casts from that same point.
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y,transform.position.z);
		} else {
			v = new Vector3(transform.position.x, transform.position.y,-1);
		}
				// The name checks are separate if statements rather than an else chain, so every
				// block whose name matches runs. An object matching no name casts nothing and
				// writes no static field.
				if(transform.name=="s"){
					RaycastHit hitRight;
					// No length or layer mask is given, so the cast reaches any distance on the
					// default raycast layers and reports only the nearest 3D collider. The debug
					// line is one unit long because the direction has length 1; it does not show
					// the hit distance.
					if(Physics.Raycast (v,Vector3.right, out hitRight)){
						// On a miss, the hit slot keeps its value from the last successful cast and
						// the distance becomes infinite. Before the first cast, they hold the
						// default RaycastHit and 0.
						HsR = hitRight;
						DsR=hitRight.distance;
						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						DsR=Mathf.Infinity;
					}
					MsR=transform;
				}
				if(transform.name=="a2"){
					RaycastHit hitRight;
					if(Physics.Raycast (v,Vector3.right, out hitRight)){
						Ha2R = hitRight;
						Da2R=hitRight.distance;
						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						Da2R=Mathf.Infinity;
					}
					Ma2R=transform;
				}
				if(transform.name=="c"){
					RaycastHit hitRight;
					if(Physics.Raycast (v,Vector3.right, out hitRight)){
						HcR = hitRight;
						DcR=hitRight.distance;
						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						DcR=Mathf.Infinity;
					}
					McR=transform;
				}
				if(transform.name=="p"){
					RaycastHit hitRight1;
					if(Physics.Raycast (v,Vector3.right, out hitRight1)){
						HpR = hitRight1;
						DpR=hitRight1.distance;

						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						DpR=Mathf.Infinity;
					}
					MpR=transform;
				}
				if(transform.name=="t1"){
					RaycastHit hitRight2;
					if(Physics.Raycast (v,Vector3.right, out hitRight2)){
						Ht1R = hitRight2;
						Dt1R=hitRight2.distance;

						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						Dt1R=Mathf.Infinity;
					}
					Mt1R=transform;
				}
				// "i1" also matches a downward block further down. This object therefore fills
				// both the Hi1R/Di1R/Mi1R slot here and the Hi1D/Di1D/Mi1D slot each frame.
				if(transform.name=="i1"){
					RaycastHit hitRight3;
					if(Physics.Raycast (v,Vector3.right, out hitRight3)){
						Hi1R = hitRight3;
						Di1R=hitRight3.distance;
						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						Di1R=Mathf.Infinity;
					}
					Mi1R=transform;
				}
				if(transform.name=="t2"){
					RaycastHit hitRight4;
					if(Physics.Raycast (v,Vector3.right, out hitRight4)){
						Ht2R = hitRight4;
						Dt2R=hitRight4.distance;
						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						Dt2R=Mathf.Infinity;
					}
					Mt2R=transform;
				}
				if(transform.name=="t3"){
					RaycastHit hitRight5;
					if(Physics.Raycast (v,Vector3.right, out hitRight5)){
						Ht3R = hitRight5;
						Dt3R=hitRight5.distance;
						Debug.DrawRay(v,Vector3.right,Color.red);
					}else{
						Dt3R=Mathf.Infinity;
					}
					Mt3R=transform;
				}
				// Downward casts start from the same origin v, at z = -1, rather than from the
				// object's own z.
				if(transform.name=="l"){
					RaycastHit hitDown;
					// Downward rays follow the same rules as the rightward ones: nearest hit, old
					// hit kept and distance infinite on a miss.
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						HlD = hitDown;
						DlD=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						DlD=Mathf.Infinity;
					}
					MlD=transform;
				}
				if(transform.name=="m"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						HmD = hitDown;
						DmD=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						DmD=Mathf.Infinity;
					}
					MmD=transform;
				}
				if(transform.name=="l1"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						Hl1D = hitDown;
						Dl1D=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						Dl1D=Mathf.Infinity;
					}
					Ml1D=transform;
				}
				if(transform.name=="s1"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						Hs1D = hitDown;
						Ds1D=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						Ds1D=Mathf.Infinity;
					}
					Ms1D=transform;
				}
				if(transform.name=="i1"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						Hi1D = hitDown;
						Di1D=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						Di1D=Mathf.Infinity;
					}
					Mi1D=transform;
				}
				if(transform.name=="b2"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						Hb2D = hitDown;
						Db2D=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						Db2D=Mathf.Infinity;
					}
					Mb2D=transform;
				}
				if(transform.name=="r3"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						Hr3D = hitDown;
						Dr3D=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						Dr3D=Mathf.Infinity;
					}
					Mr3D=transform;
				}
				if(transform.name=="f"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						HfD = hitDown;
						DfD=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						DfD=Mathf.Infinity;
					}
					MfD=transform;
				}
				// Other scripts' Update calls see either this frame's values or the previous
				// frame's, depending on which Update Unity runs first.
				if(transform.name=="m2"){
					RaycastHit hitDown;
					if(Physics.Raycast (v,Vector3.down, out hitDown)){
						Hm2D = hitDown;
						Dm2D=hitDown.distance;
						Debug.DrawRay(v,Vector3.down,Color.red);
					}else{
						Dm2D=Mathf.Infinity;
					}
					Mm2D=transform;
				}
}
}

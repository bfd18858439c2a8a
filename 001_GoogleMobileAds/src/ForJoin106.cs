/*
 * Each frame, every instance casts one ray from its own position, with z set to -1, and stores the
 * hit, the distance and its own transform in the public static slots picked by its GameObject
 * name. The names h, w, s1, e1, p, b, a4 and b2 cast along +x. The names l, o, r, h1, a6, i2, i1
 * and a5 cast along -y. The slots are static, so two objects with the same name share one set of
 * slots, and whichever Update runs later in the frame overwrites the other. An object with any
 * other name only recomputes v.
 */
using UnityEngine;
public class ForJoin106 : MonoBehaviour {
	/// <summary>
	/// M slots hold the transform of the object that last wrote its group. They are null until such
	/// an object has run Update. An R suffix marks a ray along +x and a D suffix marks a ray along
	/// -y.
	/// </summary>
	public static Transform MhR;
	public static Transform MwR;
	public static Transform Ms1R;
	public static Transform MbR;
	public static Transform Me1R;
	public static Transform MpR;
	public static Transform Ma4R;
	public static Transform Mb2R;
	public static Transform MoD;
	public static Transform MrD;
	public static Transform MlD;
	public static Transform Mh1D;
	public static Transform Ma6D;
	public static Transform Mi2D;
	public static Transform Mi1D;
	public static Transform Ma5D;
	private Vector3 v;
	/// <summary>
	/// H slots hold the last hit of their group.
	/// </summary>
	public static RaycastHit HhR;
	public static RaycastHit HwR;
	public static RaycastHit Hs1R;
	public static RaycastHit HbR;
	public static RaycastHit He1R;
	public static RaycastHit HpR;
	public static RaycastHit Ha4R;
	public static RaycastHit Hb2R;
	public static RaycastHit HoD;
	public static RaycastHit HrD;
	public static RaycastHit HlD;
	public static RaycastHit Hh1D;
	public static RaycastHit Ha6D;
	public static RaycastHit Hi2D;
	public static RaycastHit Hi1D;
	public static RaycastHit Ha5D;
	/// <summary>
	/// D slots hold the hit distance in world units, or Mathf.Infinity after a miss. Before their
	/// object's first Update they still hold the float default of 0.
	/// </summary>
	public static float DhR;
	public static float DwR;
	public static float Ds1R;
	public static float DbR;
	public static float De1R;
	public static float DpR;
	public static float Da4R;
	public static float Db2R;
	public static float DoD;
	public static float DrD;
	public static float DlD;
	public static float Dh1D;
	public static float Da6D;
	public static float Di2D;
	public static float Di1D;
	public static float Da5D;
	/// <summary>
	/// The value stored here is never read, because Update rebuilds v before it is used.
	/// </summary>
	void Start(){
		this.v=this.transform.position;
	}
	void Update () {
		// Both branches give (x, y, -1), because the first branch runs only when z is already
		// exactly -1. For example, a position of (3, 2, 0) gives v = (3, 2, -1), so every ray is
		// cast in the z = -1 plane.
		if(this.transform.position.z==-1){
			this.v=new Vector3 (this.transform.position.x,this.transform.position.y,this.transform.position.z);
		}else{
			this.v=new Vector3 (this.transform.position.x,this.transform.position.y,-1);
		}
			// These are separate ifs rather than else-ifs, but each compares against a different
			// literal, so at most one cast runs per object per frame.
			if(this.transform.name=="h"){
				RaycastHit rh;
				// The H slot is written only on a hit. On a miss it keeps the value from the last
				// frame that did hit and the D slot becomes infinite, so no stale distance outlives
				// a contact.
				if(Physics.Raycast(this.v,Vector3.right,out rh)){
					// Raycast is called without a distance or layer mask, so it searches without
					// limit on the default raycast layers.
					HhR=rh;
					DhR=rh.distance;
					// The drawn ray uses the unit direction, so it is always one unit long
					// whatever the hit distance. It appears only in the editor's Scene view.
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					DhR=Mathf.Infinity;
				}
				// The transform is published on a miss too, so an M slot can be set while its D
				// slot is infinite.
				MhR=this.transform;
			}
			if(this.transform.name=="w"){
				RaycastHit rw;
				if(Physics.Raycast(this.v,Vector3.right,out rw)){
					HwR=rw;
					DwR=rw.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					DwR=Mathf.Infinity;
				}
				MwR=this.transform;
			}
			if(this.transform.name=="s1"){
				RaycastHit rs1;
				if(Physics.Raycast(this.v,Vector3.right,out rs1)){
					Hs1R=rs1;
					Ds1R=rs1.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					Ds1R=Mathf.Infinity;
				}
				Ms1R=this.transform;
			}				
			if(this.transform.name=="e1"){
				RaycastHit re1;
				if(Physics.Raycast(this.v,Vector3.right,out re1)){
					He1R=re1;
					De1R=re1.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					De1R=Mathf.Infinity;
				}
				Me1R=this.transform;
			}
			if(this.transform.name=="p"){
				RaycastHit rp;
				if(Physics.Raycast(this.v,Vector3.right,out rp)){
					HpR=rp;
					DpR=rp.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					DpR=Mathf.Infinity;
				}
				MpR=this.transform;
			}
			if(this.transform.name=="b"){
				RaycastHit rb;
				if(Physics.Raycast(this.v,Vector3.right,out rb)){
					HbR=rb;
					DbR=rb.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					DbR=Mathf.Infinity;
				}
				MbR=this.transform;
			}
			if(this.transform.name=="a4"){
				RaycastHit ra4;
				if(Physics.Raycast(this.v,Vector3.right,out ra4)){
					Ha4R=ra4;
					Da4R=ra4.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					Da4R=Mathf.Infinity;
				}
				Ma4R=this.transform;
			}
			if(this.transform.name=="b2"){
				RaycastHit rb2;
				if(Physics.Raycast(this.v,Vector3.right,out rb2)){
					Hb2R=rb2;
					Db2R=rb2.distance;
					Debug.DrawRay(this.v, Vector3.right,Color.red);
				}else{
					Db2R=Mathf.Infinity;
				}
				Mb2R=this.transform;
			}
			// -1*Vector3.up is (0, -1, 0), so this group and the ones below it cast straight down.
			if(this.transform.name=="l"){
				RaycastHit rl;
				if(Physics.Raycast(this.v,-1*Vector3.up,out rl)){
					HlD=rl;
					DlD=rl.distance;
					// The downward debug line is also only one unit long.
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					DlD=Mathf.Infinity;
				}
				MlD=this.transform;
			}
			if(this.transform.name=="o"){
				RaycastHit ro;
				if(Physics.Raycast(this.v,-1*Vector3.up,out ro)){
					HoD=ro;
					DoD=ro.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					DoD=Mathf.Infinity;
				}
				MoD=this.transform;
			}
			if(this.transform.name=="r"){
				RaycastHit rr;
				if(Physics.Raycast(this.v,-1*Vector3.up,out rr)){
					HrD=rr;
					DrD=rr.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					DrD=Mathf.Infinity;
				}
				MrD=this.transform;
			}
			if(this.transform.name=="h1"){
				RaycastHit rh1;
				if(Physics.Raycast(this.v,-1*Vector3.up,out rh1)){
					Hh1D=rh1;
					Dh1D=rh1.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					Dh1D=Mathf.Infinity;
				}
				Mh1D=this.transform;
			}
			if(this.transform.name=="a6"){
				RaycastHit ra6;
				if(Physics.Raycast(this.v,-1*Vector3.up,out ra6)){
					Ha6D=ra6;
					Da6D=ra6.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					Da6D=Mathf.Infinity;
				}
				Ma6D=this.transform;
			}
			if(this.transform.name=="i2"){
				RaycastHit ri2;
				if(Physics.Raycast(this.v,-1*Vector3.up,out ri2)){
					Hi2D=ri2;
					Di2D=ri2.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					Di2D=Mathf.Infinity;
				}
				Mi2D=this.transform;
			}
			if(this.transform.name=="i1"){
				RaycastHit ri1;
				if(Physics.Raycast(this.v,-1*Vector3.up,out ri1)){
					Hi1D=ri1;
					Di1D=ri1.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					Di1D=Mathf.Infinity;
				}
				Mi1D=this.transform;
			}
			if(this.transform.name=="a5"){
				RaycastHit ra5;
				if(Physics.Raycast(this.v,-1*Vector3.up,out ra5)){
					Ha5D=ra5;
					Da5D=ra5.distance;
					Debug.DrawRay(this.v, -1*Vector3.up,Color.red);
				}else{
					Da5D=Mathf.Infinity;
				}
				// After the last group, nothing else in this method reads the slots it has just
				// written.
				Ma5D=this.transform;
			}			
	}
}

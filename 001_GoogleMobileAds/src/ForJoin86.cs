/*
 * Each frame, casts a 3D physics ray from this object's position, with z forced to -1, and
 * publishes the result in static fields that all instances share. The object's name picks the slot
 * and the direction: some names cast rightward, others downward, and "e1" casts both. Each
 * matching block stores the RaycastHit, its distance (or Infinity on a miss) and this transform.
 * Other code can read the results by name without holding a reference to the object.
 */
using UnityEngine;

public class ForJoin86 : MonoBehaviour {
	/// <summary>
	/// Rightward slots, one per object name; these are static, so two objects with the same name
	/// overwrite each other and whichever updates later in the frame wins.
	/// </summary>
	public static Transform Mo1R;
	public static Transform MkR;
	public static Transform Me1R;
	public static Transform McR;
	public static Transform MiR;
	public static Transform MtR;
	public static Transform Mi1R;
	public static Transform Mw1R;
	public static Transform Ma1R;

	/// <summary>
	/// Downward slots, filled the same way as the rightward ones but with Vector3.down.
	/// </summary>
	public static Transform MoD;
	public static Transform Mo2D;
	public static Transform MfD;
	public static Transform Me1D;
	public static Transform Mc1D;
	public static Transform Me2D;

	/// <summary>
	/// Ray origin: this object's x and y with z fixed at -1.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Last successful hit for each name; a miss leaves the stored value unchanged.
	/// </summary>
	public static RaycastHit Ho1R;
	public static RaycastHit HkR;
	public static RaycastHit He1R;
	public static RaycastHit HcR;
	public static RaycastHit HiR;
	public static RaycastHit HtR;
	public static RaycastHit Hi1R;
	public static RaycastHit Hw1R;
	public static RaycastHit Ha1R;
	
	public static RaycastHit HoD;
	public static RaycastHit Ho2D;
	public static RaycastHit HfD;
	public static RaycastHit He1D;
	public static RaycastHit Hc1D;
	public static RaycastHit He2D;

	/// <summary>
	/// Hit distance, or Mathf.Infinity on a miss, so a miss compares as larger than any real hit
	/// distance.
	/// </summary>
	public static float Do1R;
	public static float DkR;
	public static float De1R;
	public static float DcR;
	public static float DiR;
	public static float DtR;
	public static float Di1R;
	public static float Dw1R;
	public static float Da1R;
	
	public static float DoD;
	public static float Do2D;
	public static float DfD;
	public static float De1D;
	public static float Dc1D;
	public static float De2D;


	/// <summary>
	/// Seeds v, but Update rebuilds it before any ray is cast.
	/// </summary>
	void Start () {
		v = this.transform.position;
	}
	
	
	void Update () {
		// Both branches yield (x, y, -1): for example, a position of (3, 2, 0) gives an origin of
		// (3, 2, -1), and a position already at z -1 is copied as is.
		if (transform.position.z == -1f) {
			v = new Vector3 (this.transform.position.x, this.transform.position.y,
			                 this.transform.position.z);
		} else
			v = new Vector3 (this.transform.position.x, this.transform.position.y,
			                 -1f);

		// The name checks are independent ifs, not else-if, so one object can match more than one
		// block.
		if(this.transform.name=="o1"){
			RaycastHit ray;
			// On a miss the hit slot keeps the previous frame's value and the distance becomes
			// infinite; the transform slot below is refreshed every frame.
			if(Physics.Raycast(v, Vector3.right, out ray)){
				Ho1R=ray;
				Do1R=ray.distance;
				// The direction has length 1, so the debug line is one unit long whatever the hit
				// distance; it is drawn only on a hit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do1R=Mathf.Infinity;
			}
			Mo1R=this.transform;
		}
		if(this.transform.name=="k"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				HkR=ray;
				DkR=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DkR=Mathf.Infinity;
			}
			MkR=this.transform;
		}
		if(this.transform.name=="e1"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				He1R=ray;
				De1R=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				De1R=Mathf.Infinity;
			}
			Me1R=this.transform;
		}
		if(this.transform.name=="c"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				HcR=ray;
				DcR=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DcR=Mathf.Infinity;
			}
			McR=this.transform;
		}
		if(this.transform.name=="i"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				HiR=ray;
				DiR=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DiR=Mathf.Infinity;
			}
			MiR=this.transform;
		}
		if(this.transform.name=="t"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				HtR=ray;
				DtR=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DtR=Mathf.Infinity;
			}
			MtR=this.transform;
		}
		if(this.transform.name=="i1"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				Hi1R=ray;
				Di1R=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Di1R=Mathf.Infinity;
			}
			Mi1R=this.transform;
		}
		if(this.transform.name=="w1"){
			RaycastHit ray;
			if(Physics.Raycast(v,  Vector3.right, out ray)){
				Hw1R=ray;
				Dw1R=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dw1R=Mathf.Infinity;
			}
			Mw1R=this.transform;
		}
		if(this.transform.name=="a1"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.right, out ray)){
				Ha1R=ray;
				Da1R=ray.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da1R=Mathf.Infinity;
			}
			Ma1R=this.transform;
		}



		// From here on, rays point down (negative y) and fill the downward slots.
		if(this.transform.name=="o"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.down, out ray)){
				HoD=ray;
				DoD=ray.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DoD=Mathf.Infinity;
			}
			MoD=this.transform;
		}
		if(this.transform.name=="o2"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.down, out ray)){
				Ho2D=ray;
				Do2D=ray.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Do2D=Mathf.Infinity;
			}
			Mo2D=this.transform;
		}
		if(this.transform.name=="f"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.down, out ray)){
				HfD=ray;
				DfD=ray.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DfD=Mathf.Infinity;
			}
			MfD=this.transform;
		}
		// "e1" also matched the rightward block above, so an object with this name casts two rays
		// per frame and fills both its rightward and downward slots.
		if(this.transform.name=="e1"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.down, out ray)){
				He1D=ray;
				De1D=ray.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De1D=Mathf.Infinity;
			}
			Me1D=this.transform;
		}
		if(this.transform.name=="c1"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.down, out ray)){
				Hc1D=ray;
				Dc1D=ray.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dc1D=Mathf.Infinity;
			}
			Mc1D=this.transform;
		}
		if(this.transform.name=="e2"){
			RaycastHit ray;
			if(Physics.Raycast(v, Vector3.down, out ray)){
				He2D=ray;
				De2D=ray.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De2D=Mathf.Infinity;
			}
			// Set even on a miss, so this slot names the object after its first Update whether or
			// not its ray hit.
			Me2D=this.transform;
		}
	}
}

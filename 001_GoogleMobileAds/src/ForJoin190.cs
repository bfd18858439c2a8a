/*
 * Each frame, an object whose name matches one of a fixed set casts rays to the right, downward,
 * or both from its position with z forced to -1. It then publishes the hit, the distance and its
 * own transform into static fields that every instance shares, so other code can read them without
 * a reference to the object. Objects named "n", "s1" and "a1" fill both a right slot and a down
 * slot. The other matched names fill one slot each. If two objects share a name, whichever updates
 * last in a frame wins.
 */
using UnityEngine;

public class ForJoin190 : MonoBehaviour {
	/// <summary>
	/// Each is set to the casting object every frame it runs, on a hit or a miss, so it stays null
	/// until an object with that name has updated once.
	/// </summary>
	public static Transform MnR;
	public static Transform Ms1R;
	public static Transform Ma1R;
	public static Transform Ml1R;
	public static Transform Mm1R;
	public static Transform MnD;
	public static Transform MeD;
	public static Transform Ms1D;
	public static Transform Ma1D;
	public static Transform My1D;
	public static Transform Mi3D;
	private Vector3 v;
	
	
	/// <summary>
	/// Holds the last successful hit, which can be stale when the matching distance is infinite.
	/// </summary>
	public static RaycastHit HnR;
	public static RaycastHit Hs1R;
	public static RaycastHit Ha1R;
	public static RaycastHit Hl1R;
	public static RaycastHit Hm1R;
	
	public static RaycastHit HnD;
	public static RaycastHit HeD;
	public static RaycastHit Hs1D;
	public static RaycastHit Ha1D;
	public static RaycastHit Hy1D;
	public static RaycastHit Hi3D;
	
	/// <summary>
	/// Set to Mathf.Infinity when the object's most recent ray missed.
	/// </summary>
	public static float DnR;
	public static float Ds1R;
	public static float Da1R;
	public static float Dl1R;
	public static float Dm1R;
	
	public static float DnD;
	public static float DeD;
	public static float Ds1D;
	public static float Da1D;
	public static float Dy1D;
	public static float Di3D;
	

	// Use this for initialization
	void Start () {
		v = transform.position;
	}

	// Update is called once per frame
	void Update () {
		// Both branches give the position with z set to -1, so (2, 3, 0) becomes the origin (2, 3,
		// -1).
		if(transform.position.z==-1f){
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}
		if (transform.name=="n"){
			RaycastHit h1;
			// No max distance is given, so the first collider anywhere to the right counts. On a
			// miss, the hit keeps its previous value and the distance becomes infinite.
			if(Physics.Raycast(v, Vector3.right, out h1)){
				HnR = h1;
				DnR = h1.distance;
				// Draws a one-unit ray in the Scene view, not a line out to the hit point.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}
		
		if (transform.name=="s1"){
			RaycastHit h2;
			if(Physics.Raycast(v, Vector3.right, out h2)){
				Hs1R = h2;
				Ds1R = h2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform;
		}
		
		if (transform.name=="a1"){
			RaycastHit h3;
			if(Physics.Raycast(v, Vector3.right, out h3)){
				Ha1R = h3;
				Da1R = h3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		
		if (transform.name=="l1"){
			RaycastHit h4;
			if(Physics.Raycast(v, Vector3.right, out h4)){
				Hl1R = h4;
				Dl1R = h4.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		
		if (transform.name=="m1"){
			RaycastHit h5;
			if(Physics.Raycast(v, Vector3.right, out h5)){
				Hm1R = h5;
				Dm1R = h5.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dm1R = Mathf.Infinity;
			}
			Mm1R = transform;
		}
		
		
		// A second check on "n" lets the same object also cast downward in the same frame.
		if (transform.name=="n"){
			RaycastHit h6;
			if(Physics.Raycast(v, Vector3.down, out h6)){
				HnD = h6;
				DnD = h6.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}
		
		if (transform.name=="e"){
			RaycastHit h7;
			if(Physics.Raycast(v, Vector3.down, out h7)){
				HeD = h7;
				DeD = h7.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		
		if (transform.name=="s1"){
			RaycastHit h8;
			if(Physics.Raycast(v, Vector3.down, out h8)){
				Hs1D = h8;
				Ds1D = h8.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Ds1D = Mathf.Infinity;
			}
			Ms1D = transform;
		}
		
		if (transform.name=="a1"){
			RaycastHit h9;
			if(Physics.Raycast(v, Vector3.down, out h9)){
				Ha1D = h9;
				Da1D = h9.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform;
		}
		
		if (transform.name=="y1"){
			RaycastHit h10;
			if(Physics.Raycast(v, Vector3.down, out h10)){
				Hy1D = h10;
				Dy1D = h10.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dy1D = Mathf.Infinity;
			}
			My1D = transform;
		}
		
		if (transform.name=="i3"){
			RaycastHit h11;
			if(Physics.Raycast(v, Vector3.down, out h11)){
				Hi3D = h11;
				Di3D = h11.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di3D = Mathf.Infinity;
			}
			// Like the other transform slots, this is reassigned every frame even when nothing was
			// hit.
			Mi3D = transform;
		}
	}
}

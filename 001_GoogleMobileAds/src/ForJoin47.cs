/*
 * Every frame, each instance casts one or two rays from its own position and publishes the hit,
 * its distance and its own transform into static fields that all instances share. The GameObject's
 * name picks the slots. "p", "o1", "n1" and "a4" cast to the right, and "l", "r", "n", "i", "a3",
 * "a4", "h" and "p1" cast downward. Because the slots are static, two objects with the same name
 * overwrite each other, and whichever updates last in a frame wins.
 */
using UnityEngine;

public class ForJoin47 : MonoBehaviour {
	
	
	/// <summary>
	/// Each M field holds the transform of the object whose name sits between the M and the R or D
	/// suffix. R slots are filled by the rightward casts and D slots by the downward casts.
	/// </summary>
	public static Transform MpR;
	public static Transform Mo1R;
	public static Transform Mn1R;
	public static Transform Ma4R;
	
	public static Transform MlD;
	public static Transform MrD;
	public static Transform MpD;
	public static Transform MnD;
	public static Transform MiD;
	public static Transform Ma3D;
	public static Transform Ma4D;
	public static Transform MhD;
	public static Transform Mp1D;
	
	/// <summary>
	/// The ray origin. Update rebuilds it before every cast, so the value Start gives it is never
	/// used in a raycast.
	/// </summary>
	private Vector3 v;
	
	public static RaycastHit HpR;
	public static RaycastHit Ho1R;
	public static RaycastHit Hn1R;
	public static RaycastHit Ha4R;
	
	public static RaycastHit HlD;
	public static RaycastHit HrD;
	public static RaycastHit HpD;
	public static RaycastHit HnD;
	public static RaycastHit HiD;
	public static RaycastHit Ha3D;
	public static RaycastHit Ha4D;
	public static RaycastHit HhD;
	public static RaycastHit Hp1D;
	
	
	/// <summary>
	/// Each distance stays 0 until the matching object's first Update. After that it holds the hit
	/// distance, or Mathf.Infinity when the ray hit nothing.
	/// </summary>
	public static float DpR;
	public static float Do1R;
	public static float Dn1R;
	public static float Da4R;
	
	public static float DlD;
	public static float DrD;
	public static float DpD;
	public static float DnD;
	public static float DiD;
	public static float Da3D;
	public static float Da4D;
	public static float DhD;
	public static float Dp1D;
	
	void Start () 
	{
		v = transform.position;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches give an origin with z = -1. For example, a position of (3, 2, 0) becomes
		// an origin of (3, 2, -1).
		if (transform.position.z == -1)
		{ v = new Vector3(transform.position.x, transform.position.y, transform.position.z);}
		else
		{ v = new Vector3(transform.position.x, transform.position.y, -1);}
		
		//MR
		if (transform.name == "p"){
			RaycastHit hitR;
			// On a miss the hit field keeps its previous value and the distance becomes infinite;
			// the transform field below is refreshed every frame.
			if (Physics.Raycast (v, Vector3.right, out hitR))
			{
				HpR = hitR;
				DpR = hitR.distance;
				// This draws a unit-length line in the editor Scene view, and only when the ray
				// hit something.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DpR = Mathf.Infinity;
			}
			MpR = transform;
		}
		
		if (transform.name == "o1"){
			RaycastHit hitR;
			if (Physics.Raycast (v, Vector3.right, out hitR))
			{
				Ho1R = hitR;
				Do1R = hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		
		if (transform.name == "n1"){
			RaycastHit hitR;
			if (Physics.Raycast (v, Vector3.right, out hitR))
			{
				Hn1R = hitR;
				Dn1R = hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
		}
		
		// "a4" also matches the downward block further down, so that object fills both its right
		// slots and its down slots in the same frame.
		if (transform.name == "a4"){
			RaycastHit hitR;
			if (Physics.Raycast (v, Vector3.right, out hitR))
			{
				Ha4R = hitR;
				Da4R = hitR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Da4R = Mathf.Infinity;
			}
			Ma4R = transform;
		}
		
		//MD
		if(transform.name == "l"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				HlD = hitD;
				DlD = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		
		if(transform.name == "r"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				HrD = hitD;
				DrD = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}
		
		if(transform.name == "n"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				HnD = hitD;
				DnD = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}
		
		if(transform.name == "i"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				HiD = hitD;
				DiD = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		
		if(transform.name == "a3"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				Ha3D = hitD;
				Da3D = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		
		// This block runs for the same "a4" object that already cast right this frame, so it fills
		// the separate D slots.
		if(transform.name == "a4"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				Ha4D = hitD;
				Da4D = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Da4D = Mathf.Infinity;
			}
			Ma4D = transform;
		}
		
		if(transform.name == "h"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				HhD = hitD;
				DhD = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}
		
		// If no object named "p1" exists, Hp1D, Dp1D and Mp1D keep their default values.
		if(transform.name == "p1"){
			RaycastHit hitD;
			if(Physics.Raycast (v, Vector3.down, out hitD)){
				Hp1D = hitD;
				Dp1D = hitD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Dp1D = Mathf.Infinity;
			}
			Mp1D = transform;
		}
	}
}

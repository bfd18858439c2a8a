/*
 * Every object carrying this behaviour casts a ray each frame from its own position, flattened
 * onto z = -1. It writes the result into static fields chosen by the object's name: seven names
 * cast to the right and five cast downward. The name "a3" matches both sets, so it fills one right
 * slot and one down slot in the same frame. For each matched name it stores the hit, the hit
 * distance (infinite on a miss) and the object's transform, so other code can read them without
 * holding a reference. Objects with any other name cast nothing, and no field is ever cleared.
 */
using UnityEngine;

public class ForJoin198 : MonoBehaviour {
	/// <summary>
	/// These statics belong to the class, not to an instance, so if two objects share a name, the
	/// one whose Update runs last in a frame decides the values.
	/// </summary>
	public static Transform Mt1R;
	public static Transform MnR;
	public static Transform MgR;
	public static Transform Ma3R;
	public static Transform Md1R;
	public static Transform MeR;
	public static Transform Ma5R;
	public static Transform MtD;
	public static Transform Mn1D;
	public static Transform MoD;
	public static Transform Ma3D;
	public static Transform Mn3D;

	/// <summary>
	/// This is the origin of every ray, and it is rebuilt at the top of Update before any cast.
	/// </summary>
	Vector3 v;

	public static RaycastHit Ht1R;
	public static RaycastHit HnR;
	public static RaycastHit HgR;
	public static RaycastHit Ha3R;
	public static RaycastHit Hd1R;
	public static RaycastHit HeR;
	public static RaycastHit Ha5R;
	public static RaycastHit HtD;
	public static RaycastHit Hn1D;
	public static RaycastHit HoD;
	public static RaycastHit Ha3D;
	public static RaycastHit Hn3D;

	public static float Dt1R;
	public static float DnR;
	public static float DgR;
	public static float Da3R;
	public static float Dd1R;
	public static float DeR;
	public static float Da5R;
	public static float DtD;
	public static float Dn1D;
	public static float DoD;
	public static float Da3D;
	public static float Dn3D;

	// Use this for initialization
	void Start () {
	v = transform.position;

	
	}

	void Update () {
		// Both branches give (x, y, -1), because z is kept only when it already equals -1 exactly.
		// For example, a position of (2, 3, 0) casts from (2, 3, -1).
		if(transform.position.z == -1f){
			v= new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else{
			v= new Vector3(transform.position.x,transform.position.y,-1f);
		}
		if(transform.name == "t1"){
			RaycastHit hit; 
			// On a miss the hit field keeps its last value and the distance becomes infinite, while
			// the transform below is still published.
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ht1R = hit;
				Dt1R = hit.distance;
				// DrawRay with a unit direction draws only a one-unit line in the Scene view,
				// whatever the hit distance.
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform; 
		}
		if(transform.name == "n"){
			RaycastHit hit; 
			// Raycast without a maximum distance searches to infinity on the default layers, and
			// it does not report a collider that the origin starts inside.
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HnR = hit;
				DnR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			MnR = transform; 
		}
		if(transform.name == "g"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HgR = hit;
				DgR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				DgR = Mathf.Infinity;
			}
			MgR = transform; 
		}

		if(transform.name == "a3"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ha3R = hit;
				Da3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				Da3R = Mathf.Infinity;
			}
			Ma3R = transform; 
		}
		if(transform.name == "d1"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hd1R = hit;
				Dd1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				Dd1R = Mathf.Infinity;
			}
			Md1R = transform; 
		}
		if(transform.name == "e"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HeR = hit;
				DeR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				DeR = Mathf.Infinity;
			}
			MeR = transform; 
		}
		if(transform.name == "a5"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ha5R = hit;
				Da5R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red); 
			}
			else
			{
				Da5R = Mathf.Infinity;
			}
			Ma5R = transform; 
		}
		if(transform.name == "t"){
			RaycastHit hit; 
			// Downward casts use Vector3.down, and their fields end in D rather than R.
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			MtD = transform; 
		}
		if(transform.name == "n1"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hn1D = hit;
				Dn1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			}
			else
			{
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform; 
		}
		if(transform.name == "o"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			}
			else
			{
				DoD = Mathf.Infinity;
			}
			MoD = transform; 
		}

		// This is the same "a3" object again, so it also fills Ha3D, Da3D and Ma3D alongside its
		// right-hand fields.
		if(transform.name == "a3"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Ha3D = hit;
				Da3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			}
			else
			{
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform; 
		}

		if(transform.name == "n3"){
			RaycastHit hit; 
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hn3D = hit;
				Dn3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			}
			else
			{
				Dn3D = Mathf.Infinity;
			}
			// The transform is published even on a miss, so readers must check the distance before
			// trusting the hit.
			Mn3D = transform; 
		}



	}

}

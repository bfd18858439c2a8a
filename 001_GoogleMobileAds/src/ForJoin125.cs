/*
 * Each object carrying this script looks up its own name and, for a fixed set of names, casts a
 * ray from its position every frame, either along +x or along -y. It publishes the hit, the
 * distance and its own Transform into static fields so other code can read them. The fields are
 * shared by all instances, so if two objects share a name, the one whose Update runs last in the
 * frame wins. "s1" and "d" each fill both a rightward set and a downward set, while every other
 * handled name fills one set.
 */
using UnityEngine;

public class ForJoin125 : MonoBehaviour {

	/// <summary>
	/// Rightward set, written only by the object whose name matches each block. Until that object's
	/// first Update runs, the Transform reads null and the distance reads 0, not infinity.
	/// </summary>
	public static Transform MoR;
	public static Transform Me3R;
	public static Transform MpR;
	public static Transform Ma2R;
	public static Transform Ms1R;
	public static Transform MdR;
	public static Transform Me5R;
	public static Transform Me6R;

	public static Transform Ml1R;

	public static RaycastHit HoR;
	public static RaycastHit He3R;
	public static RaycastHit HpR;
	public static RaycastHit Ha2R;
	public static RaycastHit Hs1R;
	public static RaycastHit HdR;
	public static RaycastHit He5R;
	public static RaycastHit He6R;
	public static RaycastHit Hl1R;
	/// <summary>
	/// Downward set, filled the same way as the rightward set but from rays cast along -y.
	/// </summary>
	public static Transform Mo1D;
	public static Transform Ms1D;
	public static Transform MdD;
	public static Transform Me4D;
	public static Transform Mi1D;
	public static Transform Me8D;

	public static Transform Mi2D;
	public static RaycastHit Ho1D;
	public static RaycastHit Hs1D;
	public static RaycastHit HdD;
	public static RaycastHit He4D;
	public static RaycastHit Hi1D;
	public static RaycastHit He8D;
	public static RaycastHit Hi2D;

	/// <summary>
	/// Per-instance ray origin, recomputed at the start of every Update.
	/// </summary>
	private Vector3 v;
	public static float DoR;
	public static float De3R;
	public static float DpR;
	public static float Da2R;
	public static float Ds1R;
	public static float DdR;
	public static float De5R;
	public static float De6R;
	public static float Dl1R;

	public static float Do1D;
	public static float Ds1D;
	public static float DdD;
	public static float De4D;
	public static float Di1D;
	public static float De8D;
	public static float Di2D;



	// Use this for initialization
	void Start () {
		// The first Update replaces this value before any ray is cast.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		// Both branches give the same result: the origin keeps x and y and has z equal to -1. For
		// example, a position of (2, 3, 0) yields an origin of (2, 3, -1). The exact float
		// comparison only chooses which branch builds that value.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
			
		// Name tests are exact and case-sensitive. An object whose name matches no block still
		// computes v but publishes nothing.
		if(transform.name == "o")
		{
			RaycastHit hit;
			// On a miss the hit from an earlier frame stays in place and the distance becomes
			// infinite, so no stale distance persists after a neighbour moves away.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				// RaycastHit is a struct, so this stores a copy of the hit.
				HoR = hit;
				DoR = hit.distance;
				// The debug line is one unit long whatever the hit distance, and it appears only
				// in the editor's debug drawing.
				Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
				DoR = Mathf.Infinity;
		}
			// The Transform is stored on a miss as well, so readers can tell which object an
			// infinite distance belongs to.
			MoR = transform;
		}
		if(transform.name == "e3")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He3R = hit;
				De3R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
				De3R = Mathf.Infinity;
		}
			Me3R = transform;
		}

		if(transform.name == "p")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
				DpR = Mathf.Infinity;
		}
			MpR = transform;

		}
		if(transform.name== "a2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
			Ha2R = hit;
			Da2R = hit.distance;
			Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
			Da2R = Mathf.Infinity;
		}
			Ma2R = transform;
		
		}
		if(transform.name == "s1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hs1R = hit;
				Ds1R = hit.distance;
			Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
				Ds1R = Mathf.Infinity;
		}
			Ms1R = transform;
		
		}
		if(transform.name == "e5")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He5R = hit;
				De5R = hit.distance;
			Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
				De5R = Mathf.Infinity;
		}
			Me5R = transform;
		}
		if(transform.name == "d")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
			HdR = hit;
			DdR = hit.distance;
			Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
			DdR = Mathf.Infinity;
		}
			MdR = transform;
		
		}
		if(transform.name == "e6")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He6R = hit;
				De6R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De6R = Mathf.Infinity;
			}
			Me6R = transform;
		}
		if(transform.name == "l1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
			Hl1R = hit;
			Dl1R = hit.distance;
			Debug.DrawRay (v, Vector3.right, Color.red);
		} else {
			Dl1R = Mathf.Infinity;
		}
			Ml1R = transform;
		}
		if(transform.name == "o1")
		{
			RaycastHit hit;
			// -Vector3.up points along -y, so this measures the gap to the nearest collider below
			// the origin.
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			Ho1D = hit;
			Do1D = hit.distance;
			Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			Do1D = Mathf.Infinity;
		}
			Mo1D = transform;
		}
		// This is a separate if rather than an else-if, so an object named "s1" passes both this
		// block and the rightward one. It fills Hs1R/Ds1R and Hs1D/Ds1D in the same frame.
		if(transform.name == "s1")
		{

			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			Hs1D = hit;
			Ds1D = hit.distance;
			Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			Ds1D = Mathf.Infinity;
		}
			Ms1D = transform;
		
		}
		// As with "s1", an object named "d" also passes the rightward "d" block, so it publishes
		// both DdR and DdD each frame.
		if(transform.name == "d")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			HdD = hit;
			DdD = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			DdD = Mathf.Infinity;
		}
			MdD = transform;
		}
		if(transform.name == "e4")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			He4D = hit;
			De4D = hit.distance;
			Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			De4D = Mathf.Infinity;
		}
			Me4D = transform;
		}

		if(transform.name == "i1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			Hi1D = hit;
			Di1D = hit.distance;
			Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			Di1D = Mathf.Infinity;
		}
			Mi1D = transform;
		}
		if(transform.name == "e8")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			He8D = hit;
			De8D = hit.distance;
			Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			De8D = Mathf.Infinity;
		}
			Me8D = transform;
		}
		// This is the final check. Because each block is independent, the order of the blocks does
		// not change which fields an object writes.
		if(transform.name == "i2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
			Hi2D = hit;
			Di2D = hit.distance;
			Debug.DrawRay (v, -Vector3.up, Color.red);
		} else {
			Di2D = Mathf.Infinity;
		}
			Mi2D = transform;
		}
	}
}

/*
 * Each object carrying this script casts one ray per frame from its position, with z set to -1,
 * and stores the result in static fields that any other script can read. The object's name picks
 * the ray and the fields: four names cast to the right and fill the fields ending in R, and seven
 * cast downward and fill those ending in D. Because the fields are static, one object per name is
 * expected; if two share a name, whichever updates last in a frame overwrites the other.
 */
using UnityEngine;

public class ForJoin134 : MonoBehaviour {
	/// <summary>
	/// Set each frame to the transform of the object with the matching name, whether its ray hit or
	/// not; null until such an object has run Update.
	/// </summary>
	public static Transform MnR;
	public static Transform Me2R;
	public static Transform Me4R;
	public static Transform Mt3R;
	public static Transform Mn1D;
	public static Transform MlD;
	public static Transform MtD;
	public static Transform MsD;
	public static Transform Ms1D;
	public static Transform MrD;
	public static Transform Me6D;
	/// <summary>
	/// Ray origin, rebuilt each Update before any cast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit keeps its last value when a later ray misses, so a miss does not clear it; the
	/// distance becomes infinite.
	/// </summary>
	public static RaycastHit HnR;
	public static RaycastHit He2R;
	public static RaycastHit He4R;
	public static RaycastHit Ht3R;
	public static RaycastHit Hn1D;
	public static RaycastHit HlD;
	public static RaycastHit HtD;
	public static RaycastHit HsD;
	public static RaycastHit Hs1D;
	public static RaycastHit HrD;
	public static RaycastHit He6D;
	/// <summary>
	/// Distance to the last hit, or infinity after a miss; zero until the matching object first
	/// updates.
	/// </summary>
	public static float DnR;
	public static float De2R;
	public static float De4R;
	public static float Dt3R;
	public static float Dn1D;
	public static float DlD;
	public static float DtD;
	public static float DsD;
	public static float Ds1D;
	public static float DrD;
	public static float De6D;
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Both branches give an origin with z = -1, so a position (3, 2, 0) casts from (3, 2, -1).
		if (transform.position.z == -1){
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v = new Vector3(transform.position.x,transform.position.y,-1);
		}
		// The name match is exact and case-sensitive, and the names are distinct, so at most one
		// branch runs per frame. An object matching none of them casts nothing.
		if (transform.name == "n"){
			RaycastHit ThisHitInfo;
			// No maximum distance is passed, so the ray is unlimited in length; a collider that
			// contains the origin is not reported.
			if(Physics.Raycast(v, Vector3.right, out ThisHitInfo))
			{ 
				HnR = ThisHitInfo;
				DnR = ThisHitInfo.distance;
				// Draws a one-unit segment in the Scene view, only when the ray hits.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			MnR = this.transform;
		}
		if (transform.name == "e2"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.right, out ThisHitInfo))
			{ 
				He2R = ThisHitInfo;
				De2R = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De2R = Mathf.Infinity;
			}
			Me2R = this.transform;
		}
		if (transform.name == "e4"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.right, out ThisHitInfo))
			{ 
				He4R = ThisHitInfo;
				De4R = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De4R = Mathf.Infinity;
			}
			Me4R = this.transform;
		}
		if (transform.name == "t3"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.right, out ThisHitInfo))
			{ 
				Ht3R = ThisHitInfo;
				Dt3R = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt3R = Mathf.Infinity;
			}
			Mt3R = this.transform;
		}
		if (transform.name == "n1"){
			RaycastHit ThisHitInfo;
			// From here on, the branches cast along Vector3.down and fill the fields ending in D.
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				Hn1D = ThisHitInfo;
				Dn1D = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dn1D = Mathf.Infinity;
			}
			Mn1D = this.transform;
		}
		if (transform.name == "t"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				HtD = ThisHitInfo;
				DtD = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			MtD = this.transform;
		}
		if (transform.name == "s"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				HsD = ThisHitInfo;
				DsD = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DsD = Mathf.Infinity;
			}
			MsD = this.transform;
		}
		if (transform.name == "s1"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				Hs1D = ThisHitInfo;
				Ds1D = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Ds1D = Mathf.Infinity;
			}
			Ms1D = this.transform;
		}
		if (transform.name == "r"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				HrD = ThisHitInfo;
				DrD = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DrD = Mathf.Infinity;
			}
			MrD = this.transform;
		}
		if (transform.name == "e6"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				He6D = ThisHitInfo;
				De6D = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De6D = Mathf.Infinity;
			}
			Me6D = this.transform;
		}
		if (transform.name == "l"){
			RaycastHit ThisHitInfo;
			if(Physics.Raycast(v, Vector3.down, out ThisHitInfo))
			{ 
				HlD = ThisHitInfo;
				DlD = ThisHitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DlD = Mathf.Infinity;
			}
			MlD = this.transform;
		}
	}
}

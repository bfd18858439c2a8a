/*
 * Each piece carrying this script casts one ray per frame from its own position and publishes the
 * result in static fields that MyTouch80.JoiningFlag reads to decide whether two pieces touch. The
 * object's name picks the slot: "i", "f" and "o" cast to the right, "g", "p" and "o1" cast
 * downward, and an object with any other name casts nothing. Because the fields are static, a
 * second object with the same name overwrites that slot every frame.
 */
using UnityEngine;

public class ForJoin80 : MonoBehaviour {
	// reference to joins

	public static Transform MiR;
	public static Transform MfR;
	public static Transform MoR;
	public static Transform MgD;
	public static Transform MpD;
	public static Transform Mo1D;
	/// <summary>
	/// Ray origin for this frame: the object's x and y with z pinned to -1, so a piece lifted to z
	/// = -2 while dragged still casts from the same plane as resting pieces.
	/// </summary>
	Vector3 v;
	public static RaycastHit HiR,HfR,HoR,HgD,HpD,Ho1D;
	public static float DiR,DfR,DoR,DgD,DpD,Do1D;
	void Start () {
		v = transform.position;
	}
	void Update () {
		// Both branches give z = -1; only x and y follow the piece.
		if (transform.position.z == -1f) 
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}
		if (this.transform.name == "i")
		{			
			RaycastHit hit;			
			// On a miss the static hit keeps its last value and the distance becomes infinite, so a
			// join check sees no stale hit.
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HiR= hit;
				DiR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}			
			MiR=this.transform;

		}
		if (this.transform.name == "f")
		{			
			RaycastHit hit;			
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HfR= hit;
				DfR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DfR = Mathf.Infinity;
			}
			MfR=this.transform;
		}
		if (this.transform.name == "o")
		{
			RaycastHit hit;			
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HoR= hit;
				DoR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR=this.transform;
		}
		if (this.transform.name == "g")
		{		
			RaycastHit hit;			
			if(Physics.Raycast(v, -Vector3.up, out hit))
			{
				HgD= hit;
				DgD = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			}
			else
			{
				DgD = Mathf.Infinity;
			}
			MgD=this.transform;
		}
		if (this.transform.name == "p")
		{			
			RaycastHit hit;			
			if(Physics.Raycast(v, -Vector3.up, out hit))
			{
				HpD= hit;
				DpD = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			}
			else
			{
				DpD = Mathf.Infinity;
			}
			MpD=this.transform;
		}
		if (this.transform.name == "o1")
		{			
			RaycastHit hit;			
			if(Physics.Raycast(v, -Vector3.up, out hit))
			{
				Ho1D= hit;
				Do1D = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			}
			else
			{
				Do1D = Mathf.Infinity;
			}
			Mo1D=this.transform;
		}		
	}
}

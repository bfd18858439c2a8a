/*
 * Casts a ray each frame from the piece this script sits on, chosen by the object's name. It
 * publishes the hit, its distance and the piece's transform in static fields that MyTouch191 reads
 * to decide when pieces join. Pieces a, w, o and b look to the right, while w1, u and l1 look
 * downward; any other name casts nothing.
 */
using UnityEngine;
using Parse;

public class ForJoin191 : MonoBehaviour {
	/// <summary>
	/// Statics are grouped by piece and direction: M fields hold the casting transform, H fields
	/// its last hit and D fields the hit distance, with an R suffix for rightward rays and D for
	/// downward ones.
	/// </summary>
	public static Transform MoR,MbR,MwR,MaR,Mw1D,MuD,Ml1D;
	Vector3 v;
	public static RaycastHit HoR,HbR,HwR,HaR,Hw1D,HuD,Hl1D;
	public static float DoR,DbR,DwR,DaR,Dw1D,DuD,Dl1D;
	void Start()
	{
		v=transform.position;
	}
	void Update()
	{
		// The ray origin is always taken at z -1, so a piece lifted to z -2 while it is dragged
		// still casts in the plane where pieces rest.
		if(transform.position.z==-1)
		{
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else
		{
			v=new Vector3(transform.position.x,transform.position.y,-1);
		}
		// At most one block matches a given name, so each piece fills only its own statics, and
		// each block records its transform even when the ray misses.
		if(transform.name=="a")
		{
			RaycastHit hit;
			// The statics keep the previous hit when the ray misses, while the distance becomes
			// infinite.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HaR=hit;
				DaR=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DaR=Mathf.Infinity;
			}
			MaR=transform;
		}
		
		if(transform.name=="w")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HwR=hit;
				DwR=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DwR=Mathf.Infinity;
			}
			MwR=transform;
		}

		if(transform.name=="o")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HoR=hit;
				DoR=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DoR=Mathf.Infinity;
			}
			MoR=transform;
		}
		
		if(transform.name=="b")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HbR=hit;
				DbR=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DbR=Mathf.Infinity;
			}
			MbR=transform;
		}
	
		if(transform.name=="w1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				Hw1D=hit;
				Dw1D=hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				Dw1D=Mathf.Infinity;
			}
			Mw1D=transform;
		}
		
		if(transform.name=="u")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				HuD=hit;
				DuD=hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				DuD=Mathf.Infinity;
			}
			MuD=transform;
		}
		
		if(transform.name=="l1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				Hl1D=hit;
				Dl1D=hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				Dl1D=Mathf.Infinity;
			}
			Ml1D=transform;
		}
	}
}

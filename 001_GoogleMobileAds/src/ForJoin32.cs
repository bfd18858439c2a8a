/*
 * Each frame, objects carrying this script that are named e, r, p, o or a1 cast a ray from their
 * position, with z forced to -1, rightward (e, r, p) or downward (o, a1). They publish the hit,
 * its distance and their own transform into static fields; objects with other names cast nothing.
 * MyTouch32 reads these statics in JoiningFlag and Join to decide which pieces touch. Because the
 * fields are static, only one value per name is kept, from whichever matching object updated last.
 */
using UnityEngine;

public class ForJoin32 : MonoBehaviour 
{
	public static Transform MeR;
	public static Transform MrR;
	public static Transform MpR;
	public static Transform MoD;
	public static Transform Ma1D;
	private Vector3 v;

	public static RaycastHit HeR;
	public static RaycastHit HrR;
	public static RaycastHit HpR;
	public static RaycastHit HoD;
	public static RaycastHit Ha1D;

	public static float DeR;
	public static float DrR;
	public static float DpR;
	public static float DoD;
	public static float Da1D;

	// Use this for initialization
	void Start ()
	{
		v=transform.position;
	}

	// Update is called once per frame
	void Update ()
	{
		// Rays always start at z -1, so a piece lifted to z -2 while dragged still casts in the
		// same layer: a piece at (3,4,-2) casts from (3,4,-1).
		if(transform.position.z==-1)
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		else
			v=new Vector3(transform.position.x,transform.position.y,-1);

		//e->R
		if(transform.name=="e")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				HeR=hit;
				DeR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);

			}
			else
			{
				// Infinity fails MyTouch32's distance test against 0.6, so the previous hit stored
				// above is never read for this name.
				DeR=Mathf.Infinity;
			}
			// Set even when the ray hits nothing, so the hit above can be older than this
			// transform's current position.
			MeR=transform;
		}

		//r->R
		if(transform.name=="r")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				HrR=hit;
				DrR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);

			}
			else
			{
				DrR=Mathf.Infinity;
			}
			MrR=transform;
		}

		//p->R
		if(transform.name=="p")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				HpR=hit;
				DpR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);

			}
			else
			{
				DpR=Mathf.Infinity;
			}
			MpR=transform;
		}

		//o->D
		if(transform.name=="o")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				HoD=hit;
				DoD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);

			}
			else
			{
				DoD=Mathf.Infinity;
			}
			MoD=transform;
		}
		
		//a1->D
		if(transform.name=="a1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				Ha1D=hit;
				Da1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);

			}
			else
			{
				Da1D=Mathf.Infinity;
			}
			Ma1D=transform;
		}
		
	}
	
}

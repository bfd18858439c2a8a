/*
 * Each frame, this component casts a ray from its object's position moved onto the plane z = -1
 * and writes the outcome into static fields chosen by the object's name. Names h, a, w3, i, h3, w1
 * and o1 cast along +x, and names e1, w4, i and w2 cast along -y, so i does both. A hit stores the
 * RaycastHit and its distance. A miss stores only Mathf.Infinity as the distance. Either way the
 * transform is published, and objects with any other name do nothing.
 */
using UnityEngine;

public class ForJoin109 : MonoBehaviour {
		
			 

	/// <summary>
	/// Transform of the last object with each name whose Update ran. It is null until then, and
	/// because the fields are static, objects sharing a name overwrite each other within a frame.
	/// </summary>
	static public Transform MaR;
	static public Transform Mw3R;
	static public Transform MiR;
	static public Transform Mh3R;
	static public Transform MhR;

	static public Transform Mw1R;
	static public Transform Mo1R;
	static public Transform Me1D;
	
	static public Transform Mw4D;
	static public Transform MiD;
	static public Transform Mw2D;
	
	
	
	
	/// <summary>
	/// Ray origin: the object's position with z forced to -1, rebuilt at the start of every Update.
	/// </summary>
	private Vector3 v;
	
	
							 
	
	/// <summary>
	/// When a ray misses, the hit from the last successful cast stays in place and the distance
	/// becomes infinite. The tile transform is still republished, so a stale hit can sit beside a
	/// current transform.
	/// </summary>
	static public RaycastHit HaR;
	static public RaycastHit Hw3R;
	static public	RaycastHit HiR;
	static public	RaycastHit Hh3R;
	static public	RaycastHit HhR;

	
	
		
	static public RaycastHit Hw1R;
	static public	RaycastHit Ho1R;
	static public	RaycastHit He1D;
	
	
	static public	RaycastHit Hw4D;
	static public	RaycastHit HiD;
	static public	RaycastHit Hw2D;
	
	
	
	
	
	
	
	/// <summary>
	/// Distance from v to the hit point, or Mathf.Infinity when the latest cast missed. Raycast is
	/// given no length limit, so any finite value means a collider lay on the ray. It stays 0 until
	/// the first Update.
	/// </summary>
	static public float DaR;
	static public float Dw3R;
	static public float DiR;
	static public float Dh3R;
	static public float DhR;
	
	
	static public float Dw1R;
	static public float Do1R;
	static public float De1D;
	
	static public float Dw4D;
	static public float DiD;
	static public float Dw2D;
	
	
	
	
		
	
	/// <summary>
	/// Sets an initial origin only. Update rebuilds v before any cast, so the casts never read this
	/// value.
	/// </summary>
	void Start()
		{
			v = transform.position;	
		
		}
	
	
	
	void Update () 
		{
		
		
			// Both branches give x and y from the position with z = -1. For example, position (3,
			// 2, 0) gives v = (3, 2, -1).
			if (transform.position.z == -1)
				{
					v = new Vector3 (transform.position.x,transform.position.y,transform.position.z);
				}
			
			else 
				{
					v = new Vector3 (transform.position.x,transform.position.y,-1);
				}
		
		
		
		
			// Names are compared exactly and case-sensitively, so h and h3 never match the same
			// object.
			if(transform.name == "h")
				{
					
					
					RaycastHit Raycasthit_h_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_h_R))
						{
							HhR = Raycasthit_h_R;
							DhR = Raycasthit_h_R.distance;
							// DrawRay shows only a unit-length segment in the Scene view, whatever
							// the hit distance, and has no effect on the cast.
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							DhR = Mathf.Infinity;
						}
					MhR = transform;										
			}
		
		
		
				if(transform.name == "a")
				{
					RaycastHit Raycasthit_a_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_a_R))
						{
							HaR = Raycasthit_a_R;
							DaR = Raycasthit_a_R.distance;
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							DaR = Mathf.Infinity;
						}
					MaR = transform;										
			}
		
		
			if(transform.name == "w3")
				{
					RaycastHit Raycasthit_w3_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_w3_R))
						{
							Hw3R = Raycasthit_w3_R;
							Dw3R = Raycasthit_w3_R.distance;
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							Dw3R = Mathf.Infinity;
						}
					Mw3R = transform;										
			}

			// Name i runs this +x cast and also the -y cast further down, filling HiR/DiR and
			// HiD/DiD in the same frame.
			if(transform.name == "i")
				{
					RaycastHit Raycasthit_i_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_i_R))
						{
							HiR = Raycasthit_i_R;
							DiR = Raycasthit_i_R.distance;
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							DiR = Mathf.Infinity;
						}
					MiR = transform;										
			}
		
			if(transform.name == "h3")
				{
					RaycastHit Raycasthit_h3_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_h3_R))
						{
							Hh3R = Raycasthit_h3_R;
							Dh3R = Raycasthit_h3_R.distance;
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							Dh3R = Mathf.Infinity;
						}
					Mh3R = transform;										
			}

		
		
		
			if(transform.name == "w1")
				{
					RaycastHit Raycasthit_w1_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_w1_R))
						{
							Hw1R = Raycasthit_w1_R;
							Dw1R = Raycasthit_w1_R.distance;
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							Dw1R = Mathf.Infinity;
						}
					Mw1R = transform;	
					
				
				
			}
		
			if(transform.name == "o1")
				{
					RaycastHit Raycasthit_o1_R;
					if(Physics.Raycast(v,Vector3.right,out Raycasthit_o1_R))
						{
							Ho1R = Raycasthit_o1_R;
							Do1R = Raycasthit_o1_R.distance;
							Debug.DrawRay(v,Vector3.right,Color.red);
						}
						else
						{
							Do1R = Mathf.Infinity;
						}
					Mo1R = transform;										
			}

			
		
		
		
			// The remaining casts go along Vector3.down and fill the fields ending in D.
			if(transform.name == "e1")
				{
					RaycastHit Raycasthit_e1_D;
					if(Physics.Raycast(v,Vector3.down,out Raycasthit_e1_D))
						{
							He1D = Raycasthit_e1_D;
							De1D = Raycasthit_e1_D.distance;
							Debug.DrawRay(v,Vector3.down,Color.red);
						}
						else
						{
							De1D = Mathf.Infinity;
						}
					Me1D = transform;										
			}
		
		
		
			if(transform.name == "w4")
				{
					RaycastHit Raycasthit_w4_D;
					if(Physics.Raycast(v,Vector3.down,out Raycasthit_w4_D))
						{
							Hw4D = Raycasthit_w4_D;
							Dw4D = Raycasthit_w4_D.distance;
							Debug.DrawRay(v,Vector3.down,Color.red);
						}
						else
						{
							Dw4D = Mathf.Infinity;
						}
					Mw4D = transform;										
			}

			if(transform.name == "i")
				{
					RaycastHit Raycasthit_i_D;
					if(Physics.Raycast(v,Vector3.down,out Raycasthit_i_D))
						{
							HiD = Raycasthit_i_D;
							DiD = Raycasthit_i_D.distance;
							Debug.DrawRay(v,Vector3.down,Color.red);
						}
						else
						{
							DiD = Mathf.Infinity;
						}
					MiD = transform;										
			}
		
			if(transform.name == "w2")
				{
					RaycastHit Raycasthit_w2_D;
					if(Physics.Raycast(v,Vector3.down,out Raycasthit_w2_D))
						{
							Hw2D = Raycasthit_w2_D;
							Dw2D = Raycasthit_w2_D.distance;
							Debug.DrawRay(v,Vector3.down,Color.red);
						}
						else
						{
							Dw2D = Mathf.Infinity;
						}
					// This is set even on a miss, so Mw2D is non-null once any object named w2 has
					// updated, whatever Dw2D holds.
					Mw2D = transform;										
			}
	}
		
			
		
	
}

/*
 * Each object with this component casts a ray every frame from its own position, moved to z = -1,
 * and stores the result in shared static slots picked by its object name. The names a, i, n, o1
 * and u cast to the right; b, i2, o, i1, s1, e and a3 cast downward. Other code can read the
 * transform, hit and distance for each name. The slots are static, so two objects with the same
 * name overwrite each other and the last Update of the frame wins. Objects with any other name do
 * nothing.
 */
using UnityEngine;

public class ForJoin24:MonoBehaviour{
	/// <summary>
	/// Each slot stays null until an object with the matching name has run Update once.
	/// </summary>
	public static Transform MaR,MiR,MnR,Mo1R,MuR,MbD,Mi2D,MoD,Mi1D,Ms1D,MeD,Ma3D;
	Vector3 v;
	public static RaycastHit HaR,HiR,HnR,Ho1R,HuR,HbD,Hi2D,HoD,Hi1D,Hs1D,HeD,Ha3D;
	/// <summary>
	/// The distances stay 0 until the first Update of the matching object.
	/// </summary>
	public static float DaR,DiR,DnR,Do1R,DuR,DbD,Di2D,DoD,Di1D,Ds1D,DeD,Da3D;
	void Start(){
		v=transform.position;
	}
	void Update(){
		// Both branches give the same point with z set to -1, so (2,3,0) becomes (2,3,-1).
		if(transform.position.z==-1f){
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v=new Vector3(transform.position.x,transform.position.y,-1f);
		}
		// On a miss the hit slots keep the last frame's values and the distance slots become
		// infinite, while the tile slot is still refreshed.
		if(transform.name=="a"){RaycastHit H;if(Physics.Raycast(v,Vector3.right,out H)){HaR=H;DaR=H.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DaR=Mathf.Infinity;}MaR=transform;}
		if(transform.name=="i"){RaycastHit H;if(Physics.Raycast(v,Vector3.right,out H)){HiR=H;DiR=H.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DiR=Mathf.Infinity;}MiR=transform;}
		if(transform.name=="n"){RaycastHit H;if(Physics.Raycast(v,Vector3.right,out H)){HnR=H;DnR=H.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DnR=Mathf.Infinity;}MnR=transform;}
		if(transform.name=="o1"){RaycastHit H;if(Physics.Raycast(v,Vector3.right,out H)){Ho1R=H;Do1R=H.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{Do1R=Mathf.Infinity;}Mo1R=transform;}
		if(transform.name=="u"){RaycastHit H;if(Physics.Raycast(v,Vector3.right,out H)){HuR=H;DuR=H.distance;Debug.DrawRay(v,Vector3.right,Color.red);}else{DuR=Mathf.Infinity;}MuR=transform;}
		if(transform.name=="b"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){HbD=H;DbD=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DbD=Mathf.Infinity;}MbD=transform;}
		if(transform.name=="i2"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){Hi2D=H;Di2D=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Di2D=Mathf.Infinity;}Mi2D=transform;}
		if(transform.name=="o"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){HoD=H;DoD=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DoD=Mathf.Infinity;}MoD=transform;}
		if(transform.name=="i1"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){Hi1D=H;Di1D=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Di1D=Mathf.Infinity;}Mi1D=transform;}
		if(transform.name=="s1"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){Hs1D=H;Ds1D=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Ds1D=Mathf.Infinity;}Ms1D=transform;}
		if(transform.name=="e"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){HeD=H;DeD=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{DeD=Mathf.Infinity;}MeD=transform;}
		if(transform.name=="a3"){RaycastHit H;if(Physics.Raycast(v,Vector3.down,out H)){Ha3D=H;Da3D=H.distance;Debug.DrawRay(v,Vector3.down,Color.red);}else{Da3D=Mathf.Infinity;}Ma3D=transform;}
	}
}

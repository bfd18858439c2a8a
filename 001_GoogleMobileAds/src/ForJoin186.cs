/*
 * Lets several objects that carry this same script, told apart only by their names, measure how
 * far the nearest collider lies to their right or below them. Each frame an instance sets its ray
 * origin to z = -1 and casts one ray in the direction its name selects. It then writes the hit,
 * the distance and its own transform into static fields. The statics are shared by every instance,
 * so each name owns one slot for other code to read, and if two objects share a name, whichever
 * Update runs last in the frame wins.
 */
using UnityEngine;

public class ForJoin186 : MonoBehaviour {
    /// <summary>
    /// Transforms of the objects named c, l, o1, d and w, which cast to the right; each stays null
    /// until its object's first Update.
    /// </summary>
    public static Transform McR;
    public static Transform MlR;
    public static Transform Mo1R;
    public static Transform MdR;
    public static Transform MwR;

    /// <summary>
    /// The same for the downward-casting objects named a1, i, o, r1, a3 and i2.
    /// </summary>
    public static Transform Ma1D;
    public static Transform MiD;
    public static Transform MoD;
    public static Transform Mr1D;
    public static Transform Ma3D;
    public static Transform Mi2D;

    Vector3 v;

    /// <summary>
    /// Last hit per slot; read it together with the matching distance field, which is the one that
    /// marks a miss.
    /// </summary>
    public static RaycastHit HcR;
    public static RaycastHit HlR;
    public static RaycastHit Ho1R;
    public static RaycastHit HdR;
    public static RaycastHit HwR;

    public static RaycastHit Ha1D;
    public static RaycastHit HiD;
    public static RaycastHit HoD;
    public static RaycastHit Hr1D;
    public static RaycastHit Ha3D;
    public static RaycastHit Hi2D;

    /// <summary>
    /// Ray distances in world units; zero before the first cast and Mathf.Infinity after a miss.
    /// </summary>
    public static float DcR;
    public static float DlR;
    public static float Do1R;
    public static float DdR;
    public static float DwR;

    public static float Da1D;
    public static float DiD;
    public static float DoD;
    public static float Dr1D;
    public static float Da3D;
    public static float Di2D; 


    // Use this for initialization
    void Start () {
	v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin, with x and y unchanged and z at -1. For example, an
		// object at (2, 3, 0) casts from (2, 3, -1), so every ray runs in one plane.
		if(transform.position.z == -1) {
		    v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else {
		   v = new Vector3(transform.position.x,transform.position.y,-1f);
		}
		// Names are compared exactly, so an object whose name matches none of these strings casts
		// nothing and fills no slot.
		if(transform.name == "c") {
		    RaycastHit hitcR;
		    // On a miss the hit field keeps its last value and the distance becomes infinite, so
		    // the neighbour that moved away no longer reads as adjacent.
		    if(Physics.Raycast(v,Vector3.right,out hitcR)) {
			         HcR = hitcR;
			         DcR = hitcR.distance;
			        // Draws only a unit-length segment in the Scene view, whatever the hit
			        // distance, because the direction vector is not scaled.
			        Debug.DrawRay(v,Vector3.right,Color.red);
		    } else {
			         DcR = Mathf.Infinity;
		    }
		    McR = transform;
		    
		}
		if(transform.name == "l") {
		    RaycastHit hitlR;
		    if(Physics.Raycast(v,Vector3.right,out hitlR)) {
			         HlR = hitlR;
			         DlR = hitlR.distance;
			        Debug.DrawRay(v,Vector3.right,Color.red);
		    } else {
			         DlR = Mathf.Infinity;
		    }
		    MlR = transform;
		    
		}
		if(transform.name == "o1") {
		    RaycastHit ho1R;
		    if(Physics.Raycast(v,Vector3.right,out ho1R)) {
			         Ho1R = ho1R;
			         Do1R = ho1R.distance;
			        Debug.DrawRay(v,Vector3.right,Color.red);
		    } else {
			         Do1R = Mathf.Infinity;
		    }
		    Mo1R = transform;
		    
		}
		if(transform.name == "d") {
		    RaycastHit hdR;
		    if(Physics.Raycast(v,Vector3.right,out hdR)) {
			         HdR = hdR;
			         DdR = hdR.distance;
			        Debug.DrawRay(v,Vector3.right,Color.red);
		    } else {
			         DdR = Mathf.Infinity;
		    }
		    MdR = transform;
		    
		}
		if(transform.name == "w") {
		    RaycastHit hwR;
		    if(Physics.Raycast(v,Vector3.right,out hwR)) {
			         HwR = hwR;
			         DwR = hwR.distance;
			        Debug.DrawRay(v,Vector3.right,Color.red);
		    } else {
			         DwR = Mathf.Infinity;
		    }
		    MwR = transform;
		    
		}


		// This group mirrors the rightward one but casts with Vector3.down, with no length limit,
		// so a collider any distance down the column counts as a hit.
		if(transform.name == "a1") {
		    RaycastHit Ha1;
		    if(Physics.Raycast(v,Vector3.down,out Ha1)) {
			         Ha1D = Ha1;
			         Da1D = Ha1.distance;
			        Debug.DrawRay(v,Vector3.down,Color.red);
		    } else {
			         Da1D = Mathf.Infinity;
		    }
		    Ma1D = transform;
		    
		}
		if(transform.name == "i") {
		    RaycastHit HiR;
		    if(Physics.Raycast(v,Vector3.down,out HiR)) {
			         HiD = HiR;
			         DiD = HiR.distance;
			        Debug.DrawRay(v,Vector3.down,Color.red);
		    } else {
			         DiD = Mathf.Infinity;
		    }
		    MiD = transform;
		    
		}
		if(transform.name == "o") {
		    RaycastHit HoR;
		    if(Physics.Raycast(v,Vector3.down,out HoR)) {
			         HoD = HoR;
			         DoD = HoR.distance;
			        Debug.DrawRay(v,Vector3.down,Color.red);
		    } else {
			         DoD = Mathf.Infinity;
		    }
		    MoD = transform;
		    
		}
		if(transform.name == "r1") {
		    RaycastHit Hr1;
		    if(Physics.Raycast(v,Vector3.down,out Hr1)) {
			         Hr1D = Hr1;
			         Dr1D = Hr1.distance;
			        Debug.DrawRay(v,Vector3.down,Color.red);
		    } else {
			         Dr1D = Mathf.Infinity;
		    }
		    Mr1D = transform;
		    
		}
		if(transform.name == "a3") {
		    RaycastHit Ha3;
		    if(Physics.Raycast(v,Vector3.down,out Ha3)) {
			         Ha3D = Ha3;
			         Da3D = Ha3.distance;
			        Debug.DrawRay(v,Vector3.down,Color.red);
		    } else {
			         Da3D = Mathf.Infinity;
		    }
		    Ma3D = transform;
		    
		}
		if(transform.name == "i2") {
		    RaycastHit Hi2;
		    if(Physics.Raycast(v,Vector3.down,out Hi2)) {
			         Hi2D = Hi2;
			         Di2D = Hi2.distance;
			        Debug.DrawRay(v,Vector3.down,Color.red);
		    } else {
			         Di2D = Mathf.Infinity;
		    }
		    Mi2D = transform;
		    
		}
	}
}

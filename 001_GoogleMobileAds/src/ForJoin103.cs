/*
 * Each instance casts one ray per frame from its own position, with z forced to -1, and stores the
 * result in static fields picked by the GameObject's name. The names "a", "g", "e1", "h1" and "e"
 * cast to the right and fill the fields ending in R. The names "n1", "i", "o" and "a3" cast
 * downward and fill the fields ending in D. For each name, the code stores the object's Transform,
 * its last RaycastHit and a distance, and the distance is Infinity when the ray misses. Every
 * instance shares these static fields, and an object whose name matches no branch writes nothing.
 */
using UnityEngine;

public class ForJoin103 : MonoBehaviour {


/// <summary>
/// Each static Transform is null until an object with the matching name runs Update, and then holds
/// that object's transform.
/// </summary>
public static Transform MaR;
public static Transform Ma1R;


public static Transform MgR;


public static Transform Me1R;
public static Transform Mh1R;




public static Transform MeR;
/// <summary>
/// This is the ray origin, rebuilt at the start of every Update.
/// </summary>
Vector3 v;

public static RaycastHit HaR;
public static RaycastHit Ha1R;

public static RaycastHit HgR;
public static RaycastHit He1R;
public static RaycastHit Hh1R;


public static RaycastHit HeR;


/////////////

public static Transform Mn1D ;
public static Transform MiD ;
public static Transform MoD ;



public static Transform Ma3D;

public static RaycastHit Hn1D;
public static RaycastHit HiD;
public static RaycastHit HoD;
public static RaycastHit Ha3D;

/// <summary>
/// Each distance is measured in world units from v to the hit, or is Mathf.Infinity when the latest
/// ray missed; it is 0 before any Update runs.
/// </summary>
public static float DaR;
public static float Da1R;

public static float DgR;


public static float De1R;
public static float Dh1R;


public static float DeR;



public static float Dn1D;
public static float DiD;
public static float DoD;


public static float Da3D;

 
 

    void Start()
    {
      // Update overwrites v before it is ever read, so this value is never used for a ray.
      v = transform.position;
    }

 
    void Update () {


        // Both branches give (x, y, -1); for example, position (3, 2, 5) becomes origin (3, 2,
        // -1), so rays are always cast in the z = -1 plane.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        // Each name test is a separate if, but the names differ, so at most one branch runs per
        // instance. If two objects share a name, whichever updates later in the frame wins.
        if (transform.name == "a")
        {
            RaycastHit hit;
			// HaR updates only on a hit; on a miss it keeps last frame's value and DaR becomes
			// infinite.
			if (Physics.Raycast (v, Vector3.right,  out hit))
		    {
                HaR = hit;
                DaR = (HaR.distance);
                // The drawn line is only one unit long, the length of the direction vector, and
                // not the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);

			}
			else
			{
                DaR = Mathf.Infinity;
			}



			// The transform is published on a miss as well as on a hit.
			MaR = gameObject.transform;



        }




        if (transform.name == "g")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HgR = hit;
                DgR = (HgR.distance);
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DgR = Mathf.Infinity;
            }

            MgR = gameObject.transform;
        }





 
        if (transform.name == "e1")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right,  out hit))
            {

                He1R = hit;
                De1R = (He1R.distance);
                Debug.DrawRay(v, Vector3.right, Color.red);

              
            }
            else
            {
                De1R = Mathf.Infinity;
            }

            Me1R = gameObject.transform;

        }


        if (transform.name == "h1")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Hh1R = hit;
                Dh1R = (Hh1R.distance);
                Debug.DrawRay(v, Vector3.right, Color.red);


            }
            else
            {
                Dh1R = Mathf.Infinity;
            }

            Mh1R = gameObject.transform;

        }




        if (transform.name == "e")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right,  out hit))
            {

                HeR = hit;
                DeR = (HeR.distance);
                Debug.DrawRay(v, Vector3.right, Color.red);

             
            }
            else
            {
                DeR = Mathf.Infinity;
            }


            MeR = gameObject.transform;

        }


        // Downward rays start here and follow the same store-or-Infinity pattern as the rightward
        // ones.
        if (transform.name == "n1")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Hn1D = hit;
                Dn1D = (Hn1D.distance);
                Debug.DrawRay(v, Vector3.down, Color.red);

                
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }

            Mn1D = gameObject.transform;

        }



        if (transform.name == "i")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down,  out hit))
            {

                HiD = hit;
                DiD = (HiD.distance);
                Debug.DrawRay(v, Vector3.down, Color.red);

            

            }
            else
            {
                DiD = Mathf.Infinity;
            }


            MiD = gameObject.transform;

        }

        if (transform.name == "o")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))
            {
   
                HoD = hit;
                DoD = (HoD.distance);
                Debug.DrawRay(v, Vector3.down, Color.red);

              
   
            }
            else
            {
                DoD = Mathf.Infinity;
            }



            MoD = gameObject.transform;

        }




        if (transform.name == "a3")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Ha3D = hit;
                Da3D = (Ha3D.distance);
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                Da3D = Mathf.Infinity;
            }

            // This is the last branch; objects with any other name leave every static field
            // untouched.
            Ma3D = gameObject.transform;

        }






    }




}

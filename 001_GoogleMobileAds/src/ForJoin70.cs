/*
 * Each object carrying this component, depending on its name, casts a ray right or down (or both)
 * from its position moved onto the plane z = -1. It publishes the hit, the hit distance and its
 * own transform in static fields shared by every instance. Names e, o, e3, r3 and u2 cast
 * rightward, and e, e7, t5, e3, r3, c3 and r2 cast downward, so e, e3 and r3 fill both sets.
 * Nothing in the class reads the fields back, so they hold whatever the latest Update of a
 * matching object wrote.
 */
using UnityEngine;

public class ForJoin70 : MonoBehaviour {
	/// <summary>
	/// These are static, so there is one slot per name and direction: if two objects share a name,
	/// the one updated later in the frame overwrites the other. They stay null until the first
	/// matching Update.
	/// </summary>
	public static Transform MeR, MoR, Me3R, Mr3R, Mu2R, MeD, Me7D,Mt5D,Me3D,Mr3D,Mc3D,Mr2D;
	Vector3 v;
	/// <summary>
	/// RaycastHit is a struct, so each field keeps the values captured at the hit; its point and
	/// distance do not follow objects that move afterwards.
	/// </summary>
	public static RaycastHit HeR,HoR,He3R,Hr3R,Hu2R,HeD,He7D,Ht5D,He3D,Hr3D,Hc3D,Hr2D;
	/// <summary>
	/// Static floats start at 0, so before the first matching Update a reader sees distance 0
	/// rather than Mathf.Infinity. Raycast is given no maximum length, so a hit can lie at any
	/// distance.
	/// </summary>
	public static float DeR,DoR,De3R,Dr3R,Du2R,DeD,De7D,Dt5D,De3D,Dr3D,Dc3D,Dr2D;
	
// Use this for initialization
void Start () {
        // This value is never read, because Update overwrites v at its top before any ray is cast.
        v=transform.position;

	}
	
	// Update is called once per frame
	void Update () {
        // Both branches give an origin whose z is -1; the check only skips replacing z when it
        // already matches. For example, a position of (2, 3, 0) becomes the origin (2, 3, -1).
        if (transform.position.z == -1)
        {
            v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
        }
        else
        {
            v=new Vector3(transform.position.x,transform.position.y,-1);
        }
        if (transform.name == "e")
        { RaycastHit outHit;
            // When the ray hits nothing, the previous hit stays in place and the distance becomes
            // infinite, so no stale distance remains after the neighbour moves away.
            if (Physics.Raycast(v, Vector3.right, out outHit))
            {
                HeR=outHit;
                DeR = outHit.distance;
                // The drawn line is one unit long, following the direction vector rather than the
                // hit distance, and it is drawn only in the editor.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DeR = Mathf.Infinity;
            }
            // The transform is stored on both a hit and a miss, so it is published even when no
            // neighbour is found.
            MeR = transform;
        }
        if (transform.name == "o")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, Vector3.right, out outHit))
            {
                HoR=outHit;
                DoR = outHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            MoR = transform;
        }
        if (transform.name == "e3")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, Vector3.right, out outHit))
            {
                He3R=outHit;
                De3R = outHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De3R = Mathf.Infinity;
            }
            Me3R = transform;
        }
        if (transform.name == "r3")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, Vector3.right, out outHit))
            {
                Hr3R=outHit;
                Dr3R = outHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr3R = Mathf.Infinity;
            }
            Mr3R = transform;
        }
        if (transform.name == "u2")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, Vector3.right, out outHit))
            {
                Hu2R=outHit;
                Du2R = outHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Du2R = Mathf.Infinity;
            }
            Mu2R = transform;
        }


        // This is a second, separate check on the same name, so an object named e runs both the
        // rightward block above and this downward one every frame.
        if (transform.name == "e")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                HeD=outHit;
                DeD = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            // For the object named e, MeD ends up holding the same transform as MeR.
            MeD = transform;
        }
        if (transform.name == "e7")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                He7D=outHit;
                De7D = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                De7D = Mathf.Infinity;
            }
            Me7D = transform;
        }
        if (transform.name == "t5")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                Ht5D=outHit;
                Dt5D = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Dt5D = Mathf.Infinity;
            }
            Mt5D = transform;
        }
        if (transform.name == "e3")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                He3D=outHit;
                De3D = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                De3D = Mathf.Infinity;
            }
            Me3D = transform;
        }
        if (transform.name == "r3")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                Hr3D=outHit;
                Dr3D = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Dr3D = Mathf.Infinity;
            }
            Mr3D = transform;
        }
        if (transform.name == "c3")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                Hc3D=outHit;
                Dc3D = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Dc3D = Mathf.Infinity;
            }
            Mc3D = transform;
        }
        if (transform.name == "r2")
        {
            RaycastHit outHit;
            if (Physics.Raycast(v, -Vector3.up, out outHit))
            {
                Hr2D=outHit;
                Dr2D = outHit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Dr2D = Mathf.Infinity;
            }
            Mr2D = transform;
        }
          
       


    }
}

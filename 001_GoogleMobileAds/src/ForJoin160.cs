/*
 * Each frame, an object whose name is one of ten fixed names casts a ray from its position with z
 * set to -1, rightward for six names and downward for four. It then writes the hit, its distance
 * and its own Transform into static fields that other scripts can read. The fields are keyed by
 * name, so each name gets one slot: if two objects share a name, whichever runs Update last in a
 * frame wins. A reader whose Update runs before this one sees the previous frame's values. Objects
 * with any other name only compute the ray origin.
 */
using UnityEngine;
public class ForJoin160 : MonoBehaviour
{
    /// <summary>
    /// Each Transform stays null until an object with the matching name has run Update once, and
    /// after that it is set on both hit and miss.
    /// </summary>
    public static Transform MeR;
    public static Transform MtR;
    public static Transform MqR;
    public static Transform Ml2R;
    public static Transform MmR;
    public static Transform Mn1R;
    //Down side of tikit;
    public static Transform MpD;
    public static Transform Mt1D;
    public static Transform MiD;
    public static Transform Me4D;


    /// <summary>
    /// Ray origin. The value from Start is overwritten at the top of every Update before any ray
    /// uses it.
    /// </summary>
    Vector3 v;

    /// <summary>
    /// A hit is only written when the ray hits something; on a miss the previous frame's hit stays
    /// in place and the distance becomes infinite.
    /// </summary>
    public static RaycastHit HeR;
    public static RaycastHit HtR;
    public static RaycastHit HqR;
    public static RaycastHit Hl2R;
    public static RaycastHit HmR;
    public static RaycastHit Hn1R;

    //Down side of tikit;
    public static RaycastHit HpD;
    public static RaycastHit Ht1D;
    public static RaycastHit HiD;
    public static RaycastHit He4D;

    /// <summary>
    /// Distances are in world units from the origin to the hit point, or Mathf.Infinity on a miss.
    /// Before the first Update they are 0, which reads like a hit at zero range.
    /// </summary>
    public static float DeR;
    public static float DtR;
    public static float DqR;
    public static float Dl2R;
    public static float DmR;
    public static float Dn1R;
    //Down side of tikit;
    public static float DpD;
    public static float Dt1D;
    public static float DiD;
    public static float De4D;
    // Start is called before the first frame update
    void Start()
    {
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        // Both branches give the same origin whenever z is exactly -1, so only the x and y of the
        // object matter. For example, position (2, 3, 0) gives an origin of (2, 3, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        //Right side;
        if (transform.name == "e")
        {
            RaycastHit hitE;
            // The ray has no length limit and reports the nearest collider on the default raycast
            // layers anywhere along +x.
            if (Physics.Raycast(v, Vector3.right, out hitE))
            {
                HeR = hitE;
                DeR = HeR.distance;
                
                // The drawn line is one unit long because the direction is a unit vector, so it
                // does not show the actual hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DeR = Mathf.Infinity;
            }
            MeR = transform;
        }

        if (transform.name == "t")
        {
            RaycastHit hitT;
            if (Physics.Raycast(v, Vector3.right, out hitT))
            {
                HtR = hitT;
                DtR = HtR.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = transform;
        }

        if (transform.name == "q")
        {
            RaycastHit hitQ;
            if (Physics.Raycast(v, Vector3.right, out hitQ))
            {
                HqR = hitQ;
                DqR = HqR.distance;
                 
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DqR = Mathf.Infinity;
            }
            MqR = transform;
        }

        if (transform.name == "l2")
        {
            RaycastHit hitL2;
            if (Physics.Raycast(v, Vector3.right, out hitL2))
            {
                Hl2R = hitL2;
                Dl2R = Hl2R.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl2R = Mathf.Infinity;
            }
            Ml2R = transform;
        }
        if (transform.name == "m")
        {
            RaycastHit hitM;
            if (Physics.Raycast(v, Vector3.right, out hitM))
            {
                HmR = hitM;
                DmR = HmR.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            MmR = transform;
        }
        if (transform.name == "n1")
        {
            RaycastHit hitN1;
            if (Physics.Raycast(v, Vector3.right, out hitN1))
            {
                Hn1R = hitN1;
                Dn1R = Hn1R.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn1R = Mathf.Infinity;
            }
            Mn1R = transform;
        }

        //Down side;
        if (transform.name == "p")
        {
            RaycastHit hitP;
            if (Physics.Raycast(v, Vector3.down, out hitP))
            {
                HpD = hitP;
                DpD = HpD.distance;
                
                // As on the right side, the debug line shows only the direction, not the distance
                // found.
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DpD = Mathf.Infinity;
            }
            MpD = transform;
        }

        if (transform.name == "t1")
        {
            RaycastHit hitT1;
            if (Physics.Raycast(v, Vector3.down, out hitT1))
            {
                Ht1D = hitT1;
                Dt1D = Ht1D.distance;
               
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt1D = Mathf.Infinity;
            }
            Mt1D = transform;
        }

        if (transform.name == "i")
        {
            RaycastHit hitI;
            if (Physics.Raycast(v, Vector3.down, out hitI))
            {
                HiD = hitI;
                DiD = HiD.distance;
               
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }

        if (transform.name == "e4")
        {
            RaycastHit hitE4;
            if (Physics.Raycast(v, Vector3.down, out hitE4))
            {
                He4D = hitE4;
                De4D = He4D.distance;
                
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De4D = Mathf.Infinity;
            }
            Me4D = transform;
        }


    }
}

/*
 * Each object carrying this script casts a ray every frame from its own x and y at z = -1, to the
 * right or downward depending on its name, and publishes the result in static fields that any
 * other script can read. For each name, the static fields hold the latest hit, its distance, or
 * Mathf.Infinity on a miss, plus the casting transform. The rightward and downward checks are two
 * separate if-chains, so objects named "r" or "u2" fill one slot in each direction every frame.
 * Slots are per name, so if two objects share a name, whichever Update runs last overwrites the
 * other.
 */
using UnityEngine;

public class ForJoin31 : MonoBehaviour
{
    /// <summary>
    /// Ray origin; the value set in Start is replaced at the top of every Update before any cast
    /// uses it.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// Fields ending in R are filled by the rightward casts and fields ending in D by the downward
    /// casts.
    /// </summary>
    public static Transform MuR, MdR, MnR, MrR, Mn2R, Mu3R, Mu2R, MaD, MrD, MpD, Me1D, Mu2D;
    public static RaycastHit HuR, HdR, HnR, HrR, Hn2R, Hu3R, Hu2R, HaD, HrD, HpD, He1D, Hu2D;

   /// <summary>
   /// A miss stores Mathf.Infinity, so a reader comparing distances treats a miss as farther than
   /// any hit.
   /// </summary>
   public static  float DuR, DdR, DnR, DrR, Dn2R, Du3R, Du2R, DaD, DrD, DpD, De1D, Du2D;
    void Start()
    { v = new Vector3(this.transform.position.x,  this.transform.position.y, this.transform.position.z);

    }

    // Update is called once per frame
    void Update()
    { // fix to a point to reach every time
        // Both branches give an origin with z = -1, e.g. position (3, 2, 5) becomes (3, 2, -1), so
        // every ray starts in the same depth plane.
        if (this.transform.position.z == -1)
        { v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z); }
        else
        { v = new Vector3(this.transform.position.x, this.transform.position.y, -1 ); }
        // Only the first matching name in this chain casts; names not listed here cast no
        // rightward ray.
        if (this.transform.name == "u")
        {RaycastHit hit;
            // With no maximum distance the ray is unbounded; Unity raycasts do not report a
            // collider that already contains the origin.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                // The hit changes only on a hit; on a miss it keeps the last frame's value and the
                // distance becomes infinite.
                HuR = hit;
                DuR= hit.distance;
                // The direction has length 1, so this debug line is one unit long whatever the hit
                // distance.
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DuR= Mathf.Infinity;
            }
            // The transform is recorded whether or not the ray hit.
            MuR = this.transform;
        }
        else if (this.transform.name == "d")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {HdR= hit;
                DdR= hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DdR= Mathf.Infinity;
            }
            MdR = this.transform;
        }
       else if (this.transform.name == "n")
        { RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {HnR = hit;
                DnR= hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DnR= Mathf.Infinity;
            }
            MnR = this.transform;
        }
        else if (this.transform.name == "r")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {HrR = hit;
                DrR= hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DrR= Mathf.Infinity;
            }
            MrR = this.transform;
        }
        else if (this.transform.name == "n2")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {Hn2R = hit;
                Dn2R= hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Dn2R= Mathf.Infinity;
            }
            Mn2R = this.transform;
        }
        else if (this.transform.name == "u3")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {Hu3R = hit;
                Du3R= hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Du3R= Mathf.Infinity;
            }
            Mu3R = this.transform;
        }
        else if (this.transform.name == "u2")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {Hu2R = hit;
                Du2R= hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Du2R= Mathf.Infinity;
            }
            Mu2R = this.transform;
        }

        // This is a separate if-chain from the rightward one, so a name can match in both.
        if (this.transform.name == "a")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {HaD = hit;
                DaD= hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                DaD= Mathf.Infinity;
            }
            MaD = this.transform;
        }
        else if (this.transform.name == "r")
        {RaycastHit hit;     
            // The object named "r" also cast rightward earlier in this same Update.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {HrD = hit;
                DrD= hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                DrD= Mathf.Infinity;
            }
            MrD = this.transform;
        }
        else if (this.transform.name == "p")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {HpD = hit;
                DpD= hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                DpD= Mathf.Infinity;
            }
            MpD = this.transform;
        }
        else if (this.transform.name == "e1")
        {RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {He1D = hit;
                De1D= hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                De1D= Mathf.Infinity;
            }
            Me1D = this.transform;
        }
        else if (this.transform.name == "u2")
        {RaycastHit hit;
            // The object named "u2" also cast rightward earlier in this same Update.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {Hu2D = hit;
                Du2D= hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                Du2D= Mathf.Infinity;
            }
            // As with the rightward casts, the transform is stored on a miss too.
            Mu2D = this.transform;
        }
        
        

        
    }
}

/*
 * Each object carrying this component casts one ray per frame from its own position, choosing the
 * direction and the static slot by its GameObject name. It publishes three things into class-wide
 * static fields: the hit, the distance, and its own transform. Any code can then read them without
 * a reference to the object. Because the fields are static, every instance shares them. If two
 * objects have the same name, the one whose Update runs last in a frame wins. Objects whose name
 * matches no branch publish nothing.
 */
using UnityEngine;

public class ForJoin135 : MonoBehaviour
{
   
    /// <summary>
    /// Each transform slot is filled only after an object with the matching name has run Update,
    /// and stays null before that.
    /// </summary>
    public static Transform Ml1R;
    public static Transform MbR;
    public static Transform Mr1R;
    public static Transform Me1R;
    public static Transform MiR;
    public static Transform MuR;
    public static Transform Mi2R;

    public static Transform MlD;
    public static Transform MrD;
    public static Transform Mn1D;
    public static Transform Me3D;
    public static Transform Mr3D;


    private Vector3 v;
    
    /// <summary>
    /// A hit slot is written only when its ray hits, so it keeps the last successful hit rather
    /// than being cleared.
    /// </summary>
    public static RaycastHit Hl1R;
    public static RaycastHit HbR;
    public static RaycastHit Hr1R;
    public static RaycastHit He1R;
    public static RaycastHit HiR;
    public static RaycastHit HuR;
    public static RaycastHit Hi2R;

    public static RaycastHit HlD;
    public static RaycastHit HrD;
    public static RaycastHit Hn1D;
    public static RaycastHit He3D;
    public static RaycastHit Hr3D;

    /// <summary>
    /// Distances are measured from the ray origin along the ray. They are 0 by default until the
    /// first Update, and infinity after a miss.
    /// </summary>
    public static float Dl1R;
    public static float DbR;
    public static float Dr1R;
    public static float De1R;
    public static float DiR;
    public static float DuR;
    public static float Di2R;

    public static float DlD;
    public static float DrD;
    public static float Dn1D;
    public static float De3D;
    public static float Dr3D;

    // Start is called before the first frame update
    void Start()
    {
        // This value never reaches a raycast, because Update rebuilds v before every cast.
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Either branch yields the current x and y with z equal to -1, so rays start on the z = -1
        // plane whatever the object's depth. For example, an object at (2, 3, 5) casts from (2, 3,
        // -1).
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        // Names are compared exactly and are case-sensitive, so "r1" and "r" select different
        // branches. Each name matches at most one of these independent ifs.
        if (transform.name == "l1")
        {
            // Physics.Raycast with no length casts an unlimited distance, so any collider to the
            // right counts, however far. On a miss Hl1R keeps the previous frame's value and Dl1R
            // becomes infinite.
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                Hl1R = hit;
                Dl1R = hit.distance;
                
                // A unit direction draws only a one-unit segment, not a line to the hit point. It
                // appears only in the Scene view and only on frames with a hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl1R = Mathf.Infinity;
            }
            // The transform is published after the cast whether it hit or missed, so a reader can
            // pair it with an infinite distance.
            Ml1R=transform;
        }
        if (transform.name == "b")
        {
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                HbR = hit;
                DbR = hit.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DbR = Mathf.Infinity;
            }
            MbR=transform;
        }
        if (transform.name == "r1")
        {
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                Hr1R = hit;
                Dr1R = hit.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr1R = Mathf.Infinity;
            }
            Mr1R=transform;
        }
        if (transform.name == "i")
        {
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                HiR = hit;
                DiR = hit.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            MiR=transform;
        }
        if (transform.name == "u")
        {
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                HuR = hit;
                DuR = hit.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR=transform;
        }
        if (transform.name == "i2")
        {
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                Hi2R = hit;
                Di2R = hit.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di2R = Mathf.Infinity;
            }
            Mi2R=transform;
        }
        if (transform.name == "e1")
        {
            if (Physics.Raycast(v, Vector3.right, out var hit))
            {
                He1R = hit;
                De1R = hit.distance;
                
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De1R = Mathf.Infinity;
            }
            Me1R=transform;
        }
        
        // From here on, rays go down. The distance is the vertical drop to the first collider: an
        // origin at y = 3 over a surface at y = 1 gives 2.
        if (transform.name == "r")
        {
            if (Physics.Raycast(v, Vector3.down, out var hit))
            {
                HrD = hit;
                DrD = hit.distance;
                
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            // As with the rightward rays, the transform is stored on every frame, hit or miss.
            MrD=transform;
        }
        if (transform.name == "n1")
        {
            if (Physics.Raycast(v, Vector3.down, out var hit))
            {
                Hn1D = hit;
                Dn1D = hit.distance;
                
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }
            Mn1D=transform;
        }
        if (transform.name == "e3")
        {
            if (Physics.Raycast(v, Vector3.down, out var hit))
            {
                He3D = hit;
                De3D = hit.distance;
                
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De3D = Mathf.Infinity;
            }
            Me3D=transform;
        }
        if (transform.name == "r3")
        {
            if (Physics.Raycast(v, Vector3.down, out var hit))
            {
                Hr3D = hit;
                Dr3D = hit.distance;
                
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr3D = Mathf.Infinity;
            }
            Mr3D=transform;
        }
        if (transform.name == "l")
        {
            // A miss leaves HlD unchanged. Readers should therefore check DlD for infinity before
            // trusting HlD.
            if (Physics.Raycast(v, Vector3.down, out var hit))
            {
                HlD = hit;
                DlD = hit.distance;
                
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD=transform;
        }
    }
}

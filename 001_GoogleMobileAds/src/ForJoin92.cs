/*
 * Each frame, a game object carrying this component casts one or two rays from its position moved
 * onto the plane z = -1, choosing by its object name. Names m, i, t, d and w1 cast along +x; names
 * l, v, c, t, e3, a1 and m2 cast straight down. The result lands in static fields keyed by that
 * name: the transform, the last RaycastHit, and the hit distance, or infinity on a miss. Because
 * the fields are static, other code can read them without a reference, and when several objects
 * share one name the last one updated in the frame wins.
 */
using UnityEngine;

public class ForJoin92 : MonoBehaviour
{
    /// <summary>
    /// Transforms of the objects that last ran each name's branch; those ending in R are filled by
    /// rightward casts, those ending in D by downward ones. Each stays null until an object with
    /// that name has updated once.
    /// </summary>
    public static Transform MmR;
    public static Transform MiR;
    public static Transform MtR;
    public static Transform MdR;
    public static Transform Mw1R;
    public static Transform MlD;
    public static Transform MvD;
    public static Transform McD;
    public static Transform MtD;
    public static Transform Ma1D;
    public static Transform Me3D;
    public static Transform Mm2D;
    /// <summary>
    /// Ray origin, rebuilt at the top of every Update before any cast uses it.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// Last successful hit per name. On a miss the old hit is left in place, so check the matching
    /// distance for infinity before trusting it.
    /// </summary>
    public static RaycastHit HmR;
    public static RaycastHit HiR;
    public static RaycastHit HtR;
    public static RaycastHit HdR;
    public static RaycastHit Hw1R;
    public static RaycastHit HlD;
    public static RaycastHit HvD;
    public static RaycastHit HcD;
    public static RaycastHit HtD;
    public static RaycastHit Ha1D;
    public static RaycastHit He3D;
    public static RaycastHit Hm2D;
    /// <summary>
    /// Hit distance per name, or Mathf.Infinity when the latest cast hit nothing; this is what
    /// separates a fresh hit from a stale one.
    /// </summary>
    public static float DmR;
    public static float DiR;
    public static float DtR;
    public static float DdR;
    public static float Dw1R;
    public static float DlD;
    public static float DvD;
    public static float DcD;
    public static float DtD;
    public static float Da1D;
    public static float De3D;
    public static float Dm2D;

    void Start()
    {
        v = this.transform.position;
    }

    void Update()
    {
        // Both branches give the same point with z forced to -1, for example a position of (3, 2,
        // 5) becomes (3, 2, -1), and (3, 2, -1) stays as it is.
        if (transform.position.z == -1)
       {
           v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
       }
       else
       {
           v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        RaycastHit hit; //发出的射线碰撞到的物体信息
        //raycast 射线 向量 hit接收到的物体
        if (name == "m")
        {
            // Raycast without a length argument reaches infinitely far on the default layers, and
            // hit is only filled when it returns true.
            if (Physics.Raycast(v, Vector3.right, out hit))//如果射线与平面碰撞
            {
                HmR = hit;
                DmR = hit.distance;
            // The direction passed is unit length, so the debug line is one unit long, not the
            // actual distance to the hit.
            Debug.DrawRay(v, Vector3.right, Color.red);//绘制的射线 两点v和向量right
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            // Recorded whether or not the ray hit anything.
            MmR = this.transform;
        }
        if (name == "i")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))//如果射线与平面碰撞
            {
                HiR = hit;
                DiR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);//绘制的射线 两点v和向量right
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            MiR = this.transform;
        }
        // An object named t runs this branch and also the downward t branch further on, so it
        // fills both its right and down fields every frame.
        if (name == "t")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))//如果射线与平面碰撞
            {
                HtR = hit;
                DtR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);//绘制的射线 两点v和向量right
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = this.transform;
        }
        if (name == "d")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))//如果射线与平面碰撞
            {
                HdR = hit;
                DdR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);//绘制的射线 两点v和向量right
            }
            else
            {
                DdR = Mathf.Infinity;
            }
            MdR = this.transform;
        }
        if (name == "w1")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))//如果射线与平面碰撞
            {
                Hw1R = hit;
                Dw1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);//绘制的射线 两点v和向量right
            }
            else
            {
                Dw1R = Mathf.Infinity;
            }
            Mw1R = this.transform;
        }
        if (name == "l")
        {
            // From here on the names cast along -y and write into the D fields.
            if (Physics.Raycast(v, Vector3.down, out hit))//如果射线与平面碰撞
            {
                HlD = hit;
                DlD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = this.transform;
        }
        if (name == "v")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))//如果射线与平面碰撞
            {
                HvD = hit;
                DvD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                DvD = Mathf.Infinity;
            }
            MvD = this.transform;
        }
        if (name == "c")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))//如果射线与平面碰撞
            {
                HcD = hit;
                DcD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                DcD = Mathf.Infinity;
            }
            McD = this.transform;
        }
        if (name == "t")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))//如果射线与平面碰撞
            {
                HtD = hit;
                DtD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                DtD = Mathf.Infinity;
            }
            MtD = this.transform;
        }
        if (name == "e3")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))//如果射线与平面碰撞
            {
                He3D = hit;
                De3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                De3D = Mathf.Infinity;
            }
            Me3D = this.transform;
        }
        if (name == "a1")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))//如果射线与平面碰撞
            {
                Ha1D = hit;
                Da1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                Da1D = Mathf.Infinity;
            }
            Ma1D = this.transform;
        }
        if (name == "m2")
        {
            if (Physics.Raycast(v,Vector3.down, out hit))//如果射线与平面碰撞
            {
                Hm2D = hit;
                Dm2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);//绘制的射线 两点v和向量down
            }
            else
            {
                Dm2D = Mathf.Infinity;
            }
            // Same pattern as every branch above; an object whose name matches none of the checks
            // writes nothing and leaves all shared fields untouched.
            Mm2D = this.transform;
        } 
    }
}

/*
 * Each object with one of nine fixed names casts a ray from its own x and y at depth -1, to the
 * right or downward, every frame. It publishes the hit, the distance and its own Transform into
 * static fields that belong to that name and direction, so every instance shares one slot per
 * name. The object named "a1" fills two slots, one for each direction. If several objects share a
 * name, whichever updates last in a frame decides that slot's values.
 */
using UnityEngine;

public class ForJoin44 : MonoBehaviour {
    /// <summary>
    /// Transform of the object that last cast for this slot. It is assigned on every Update of a
    /// matching object, hit or miss, so it stays non-null even when the matching hit is stale.
    /// </summary>
    public static Transform MqR;
    public static Transform MaR;
    public static Transform MbR;
    public static Transform MtR;
    public static Transform Ma1R;
    public static Transform Md1R;
    public static Transform MvR;
    public static Transform MlD;
    public static Transform MiD;
    public static Transform Ma1D;
    /// <summary>
    /// Ray origin. Update rebuilds it from the current position before each cast, so the value set
    /// in Start is only held until the first frame.
    /// </summary>
    Vector3 v;

    /// <summary>
    /// Each hit is a struct copy taken at cast time, so it does not follow later movement of the
    /// hit collider.
    /// </summary>
    public static RaycastHit HqR;
    public static RaycastHit HaR;
    public static RaycastHit HbR;
    public static RaycastHit HtR;
    public static RaycastHit Ha1R;
    public static RaycastHit Hd1R;
    public static RaycastHit HvR;
    public static RaycastHit HlD;
    public static RaycastHit HiD;
    public static RaycastHit Ha1D;
    /// <summary>
    /// Distance from the origin to the hit point along the ray, or Mathf.Infinity after a miss.
    /// </summary>
    public static float DqR;
    public static float DaR;
    public static float DbR;
    public static float DtR;
    public static float Da1R;
    public static float Dd1R;
    public static float DvR;
    public static float DlD;
    public static float DiD;
    public static float Da1D;

    // Use this for initialization
    void Start () {
        v = this.transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        // Both branches give the same origin: x and y from the position, z forced to -1. The first
        // branch only covers the exact float match, so an object at z = -1.0001 takes the second
        // branch and is still cast from z = -1.
        if (this.transform.position.z == -1)
        {
            v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            v = new Vector3(this.transform.position.x, this.transform.position.y, -1);
        }
        // Name checks are exact and case-sensitive; an object with any other name computes its
        // origin but writes nothing.
        if(this.transform.name == "q")
        {
            RaycastHit hitqR;
            // On a miss the hit static keeps its last value and the distance becomes infinite, so a
            // tile that moved away no longer reports a stale neighbour.
            if (Physics.Raycast(v, Vector3.right, out hitqR))
            {
                HqR = hitqR;
                DqR = hitqR.distance;
                // The debug line is one unit long, since the direction has length 1, and it only
                // appears in the Scene view; it does not show the real hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DqR = Mathf.Infinity;
            }
            MqR = this.transform;
        }
        if (this.transform.name == "a")
        {
            RaycastHit hitaR;
            if (Physics.Raycast(v, Vector3.right, out hitaR))
            {
                HaR = hitaR;
                DaR = hitaR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            MaR = this.transform;
        }
        if (this.transform.name == "b")
        {
            RaycastHit hitbR;
            if (Physics.Raycast(v, Vector3.right, out hitbR))
            {
                HbR = hitbR;
                DbR = hitbR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DbR = Mathf.Infinity;
            }
            MbR = this.transform;
        }
        if (this.transform.name == "t")
        {
            RaycastHit hittR;
            if (Physics.Raycast(v, Vector3.right, out hittR))
            {
                HtR = hittR;
                DtR = hittR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = this.transform;
        }
        // "a1" matches here and again further down, so such an object fills both its right and its
        // down slots each frame.
        if (this.transform.name == "a1")
        {
            RaycastHit hita1R;
            if (Physics.Raycast(v, Vector3.right, out hita1R))
            {
                Ha1R = hita1R;
                Da1R = hita1R.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da1R = Mathf.Infinity;
            }
            Ma1R = this.transform;
        }
        if (this.transform.name == "d1")
        {
            RaycastHit hitd1R;
            if (Physics.Raycast(v, Vector3.right, out hitd1R))
            {
                Hd1R = hitd1R;
                Dd1R = hitd1R.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dd1R = Mathf.Infinity;
            }
            Md1R = this.transform;
        }
        if (this.transform.name == "v")
        {
            RaycastHit hitvR;
            if (Physics.Raycast(v, Vector3.right, out hitvR))
            {
                HvR = hitvR;
                DvR = hitvR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DvR = Mathf.Infinity;
            }
            MvR = this.transform;
        }
        if (this.transform.name == "l")
        {
            RaycastHit hitlD;
            // For "l", "i" and "a1", the ray points down the world y axis instead of right.
            if (Physics.Raycast(v, Vector3.down, out hitlD))
            {
                HlD = hitlD;
                DlD = hitlD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = this.transform;
        }
        if (this.transform.name == "i")
        {
            RaycastHit hitiD;
            if (Physics.Raycast(v, Vector3.down, out hitiD))
            {
                HiD = hitiD;
                DiD = hitiD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = this.transform;
        }
        if (this.transform.name == "a1")
        {
            RaycastHit hita1D;
            if (Physics.Raycast(v, Vector3.down, out hita1D))
            {
                Ha1D = hita1D;
                Da1D = hita1D.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da1D = Mathf.Infinity;
            }
            Ma1D = this.transform;
        }
    }
}

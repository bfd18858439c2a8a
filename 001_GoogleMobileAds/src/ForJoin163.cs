/*
 * Each object carrying this component casts a ray every frame from its own position, chosen by its
 * GameObject name, and publishes the result in static fields that other code can read without a
 * reference to the object. Objects named l, c, s3, v, i4, e2, i2, u or n3 cast to the right (+x),
 * and objects named c1, o3, o, t1, s3 or n2 cast downward (−y); "s3" casts both ways. For each
 * name there are three statics: the transform (M…), the last hit (H…) and the hit distance (D…).
 * Because these are static, two objects with the same name overwrite each other's results, and the
 * last one to run Update in a frame wins.
 */
using UnityEngine;

public class ForJoin163 : MonoBehaviour
{
    /// <summary>
    /// Each transform field stays null until an object with the matching name has run Update, and
    /// from then on holds that object's transform.
    /// </summary>
    public static Transform MlR;
    public static Transform McR;
    public static Transform Ms3R;
    public static Transform MvR;
    public static Transform Mi4R;
    public static Transform Me2R;
    public static Transform Mi2R;
    public static Transform MuR;
    public static Transform Mn3R;
    public static Transform Mc1D;
    public static Transform Mo3D;
    public static Transform MoD;
    public static Transform Mt1D;
    public static Transform Ms3D;
    public static Transform Mn2D;

    /// <summary>
    /// Ray origin for this frame. It is rebuilt at the start of every Update, so the value set in
    /// Start is never used for a cast.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// A hit is stored only when the ray strikes something; on a miss the previous frame's hit
    /// stays in place and the distance becomes infinite, so a tile that moves away no longer reads
    /// as adjacent.
    /// </summary>
    public static RaycastHit HlR;
    public static RaycastHit HcR;
    public static RaycastHit Hs3R;
    public static RaycastHit HvR;
    public static RaycastHit Hi4R;
    public static RaycastHit He2R;
    public static RaycastHit Hi2R;
    public static RaycastHit HuR;
    public static RaycastHit Hn3R;
    public static RaycastHit Hc1D;
    public static RaycastHit Ho3D;
    public static RaycastHit HoD;
    public static RaycastHit Ht1D;
    public static RaycastHit Hs3D;
    public static RaycastHit Hn2D;

    /// <summary>
    /// Each distance field is 0 until an object with the matching name has run Update, so a 0 may
    /// mean "not yet measured" rather than "touching". After that it holds the hit distance, or
    /// Mathf.Infinity on a miss.
    /// </summary>
    public static float DlR;
    public static float DcR;
    public static float Ds3R;
    public static float DvR;
    public static float Di4R;
    public static float De2R;
    public static float Di2R;
    public static float DuR;
    public static float Dn3R;
    public static float Dc1D;
    public static float Do3D;
    public static float DoD;
    public static float Dt1D;
    public static float Ds3D;
    public static float Dn2D;

    private void Start()
    {
        v = transform.position;
    }

    private void Update()
    {
        // Both branches produce (x, y, −1), so every ray starts on the z = −1 plane whatever the
        // object's depth. For example, an object at (2, 3, 0) casts from (2, 3, −1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        // Shared out-parameter for all the casts below. It is copied into a static field only when
        // its cast reports a hit.
        RaycastHit hit;
        // The name checks are independent ifs rather than else-ifs, so one object can match both a
        // rightward block and a downward block, as "s3" does.
        if (name == "l")
        {
            // Uses the default layer mask and unlimited range, so the ray returns the nearest
            // collider anywhere along +x. For example, casting from (2, 3, −1) at a collider whose
            // left face is at x = 2.5 gives DlR = 0.5.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HlR = hit;
                DlR = hit.distance;
                // Draws a one-unit line in the direction of the ray, not out to the hit point, and
                // only while the ray is hitting something.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Infinity rather than 0 is stored on a miss, so a "distance below a threshold"
                // test fails when nothing lies in that direction.
                DlR = Mathf.Infinity;
            }
            // The transform is published on every frame, hit or miss, so readers can pair the
            // distance with the object that measured it.
            MlR = transform;
        }
        if (name == "c")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HcR = hit;
                DcR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DcR = Mathf.Infinity;
            }
            McR = transform;
        }
        // This is the rightward block for "s3". The same object also enters the downward block
        // further down and fills Hs3D, Ds3D and Ms3D in the same frame.
        if (name == "s3")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hs3R = hit;
                Ds3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Ds3R = Mathf.Infinity;
            }
            Ms3R = transform;
        }
        if (name == "v")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HvR = hit;
                DvR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DvR = Mathf.Infinity;
            }
            MvR = transform;
        }
        if (name == "i4")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi4R = hit;
                Di4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di4R = Mathf.Infinity;
            }
            Mi4R = transform;
        }
        if (name == "e2")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He2R = hit;
                De2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De2R = Mathf.Infinity;
            }
            Me2R = transform;
        }
        if (name == "i2")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi2R = hit;
                Di2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di2R = Mathf.Infinity;
            }
            Mi2R = transform;
        }
        if (name == "u")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HuR = hit;
                DuR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR = transform;
        }
        if (name == "n3")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hn3R = hit;
                Dn3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn3R = Mathf.Infinity;
            }
            Mn3R = transform;
        }

        // Downward group: these blocks mirror the rightward ones but cast along −y.
        if (name == "c1")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hc1D = hit;
                Dc1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc1D = Mathf.Infinity;
            }
            Mc1D = transform;
        }
        if (name == "o3")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ho3D = hit;
                Do3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do3D = Mathf.Infinity;
            }
            Mo3D = transform;
        }
        if (name == "o")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HoD = hit;
                DoD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DoD = Mathf.Infinity;
            }
            MoD = transform;
        }
        if (name == "t1")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ht1D = hit;
                Dt1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt1D = Mathf.Infinity;
            }
            Mt1D = transform;
        }
        // This is the second match for "s3". By this point Ms3R has already been set from the
        // rightward block earlier in this frame.
        if (name == "s3")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hs3D = hit;
                Ds3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Ds3D = Mathf.Infinity;
            }
            Ms3D = transform;
        }
        if (name == "n2")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hn2D = hit;
                Dn2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn2D = Mathf.Infinity;
            }
            // If no object named "n2" exists, Mn2D stays null and Dn2D stays 0.
            Mn2D = transform;
        }
    }
}

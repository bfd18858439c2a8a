/*
 * Each tile object carrying this component casts rays every frame from its position, flattened to
 * z = -1, and publishes the result into static fields shared by all instances. Its name picks
 * which slots it fills: some names cast right (R fields), some cast down (D fields), and "a", "o3"
 * and "g4" cast both ways. Because the fields are static, two objects with the same name overwrite
 * each other, and the one updated last in a frame wins.
 */
using UnityEngine;

public class ForJoin62 : MonoBehaviour
{
    /// <summary>
    /// Each slot holds the transform of the tile that last cast in that direction. It is set on
    /// every frame that tile updates, whether the ray hit or not, and stays null until then.
    /// </summary>
    public static Transform MtR, MaR, Mo3R, MpR, Mg4R, My3R, Mi3R, MiD, MoD, Mo3D, Mg5D, MaD, MgD, Mg4D;
    /// <summary>
    /// Ray origin for this frame, rebuilt at the top of each Update before any cast uses it.
    /// </summary>
    private Vector3 v;
    /// <summary>
    /// Each slot keeps the last successful hit and stays a default RaycastHit until the tile's
    /// first hit.
    /// </summary>
    public static RaycastHit HtR, HaR, Ho3R, HpR, Hg4R, Hy3R, Hi3R, HiD, HoD, Ho3D, Hg5D, HaD, HgD, Hg4D;
    /// <summary>
    /// Distances come from RaycastHit.distance in world units; infinite after a miss, and 0 before
    /// the tile first casts.
    /// </summary>
    public static float DtR, DaR, Do3R, DpR, Dg4R, Dy3R, Di3R, DiD, DoD, Do3D, Dg5D, DaD, DgD, Dg4D;

    void Start()
    {
        v = transform.position;
    }

    void Update()
    {
        // Either branch gives the current x and y with z = -1, so (2, 3, 0) casts from (2, 3, -1)
        // and every tile casts from the same plane whatever its depth.
        if (transform.position.z == -1)
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        else
            v = new Vector3(transform.position.x, transform.position.y, -1);

        // The name comparison is exact and case-sensitive, so "t (1)" matches no block and that
        // object casts nothing.
        if (transform.name == "t")
        {
            RaycastHit hit;
            // On a miss the R hit fields keep the last hit from an earlier frame, while the
            // distance becomes infinite, so tiles that move apart no longer read as adjacent.
            if (Physics.Raycast(v, Vector3.right, out hit))
            { HtR = hit; DtR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DtR = Mathf.Infinity; }
            MtR = transform;
        }
        if (transform.name == "a")
        {
            RaycastHit hit;
            // No maximum distance or layer mask is given, so the ray reports the nearest collider
            // of any kind along the whole axis.
            if (Physics.Raycast(v, Vector3.right, out hit))
            { HaR = hit; DaR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DaR = Mathf.Infinity; }
            MaR = transform;
        }
        if (transform.name == "o3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            { Ho3R = hit; Do3R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Do3R = Mathf.Infinity; }
            Mo3R = transform;
        }
        if (transform.name == "p")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            { HpR = hit; DpR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DpR = Mathf.Infinity; }
            MpR = transform;
        }
        if (transform.name == "g4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            { Hg4R = hit; Dg4R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dg4R = Mathf.Infinity; }
            Mg4R = transform;
        }
        if (transform.name == "y3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            { Hy3R = hit; Dy3R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dy3R = Mathf.Infinity; }
            My3R = transform;
        }
        if (transform.name == "i3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            { Hi3R = hit; Di3R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Di3R = Mathf.Infinity; }
            Mi3R = transform;
        }

        // The downward blocks come after the rightward ones, so a tile named "o3" fills its R
        // slots before its D slots in the same frame.
        if (transform.name == "o3")
        {
            RaycastHit hit;
            // -Vector3.up is world down, independent of the tile's rotation. DrawRay shows a
            // one-unit segment in the Scene view, and only when the ray hit.
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { Ho3D = hit; Do3D = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { Do3D = Mathf.Infinity; }
            Mo3D = transform;
        }
        if (transform.name == "g5")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { Hg5D = hit; Dg5D = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { Dg5D = Mathf.Infinity; }
            Mg5D = transform;
        }
        if (transform.name == "i")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { HiD = hit; DiD = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { DiD = Mathf.Infinity; }
            MiD = transform;
        }
        if (transform.name == "o")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { HoD = hit; DoD = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { DoD = Mathf.Infinity; }
            MoD = transform;
        }
        if (transform.name == "a")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { HaD = hit; DaD = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { DaD = Mathf.Infinity; }
            // "a" has now filled both MaR and MaD with the same transform, one slot per direction.
            MaD = transform; 
        }
        if (transform.name == "g")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { HgD = hit; DgD = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { DgD = Mathf.Infinity; }
            MgD = transform;
        }
        if (transform.name == "g4")
        {
            RaycastHit hit;
            // "g4" is the last of the names that cast both ways, so its D fields are written after
            // Dg4R in the same frame.
            if (Physics.Raycast(v, -Vector3.up, out hit))
            { Hg4D = hit; Dg4D = hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red); } else { Dg4D = Mathf.Infinity; }
            Mg4D = transform;
        }
    }
}

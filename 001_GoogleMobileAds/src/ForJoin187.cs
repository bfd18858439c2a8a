/*
 * Each frame, the object casts one physics ray from its position with z forced to -1, choosing the
 * direction and the output slot by its GameObject name. Five names ("a1", "u", "z", "a2", "i3")
 * cast along +x and six ("r", "i1", "e1", "l2", "n1", "h") cast along -y. Each name fills its own
 * triple of public static fields: the casting Transform, the hit and the distance. These statics
 * are shared by every instance, so two objects with the same name overwrite one slot, and the one
 * updated last in a frame wins. Objects with any other name only recompute the origin.
 */
using UnityEngine;

public class ForJoin187 : MonoBehaviour
{
    /// <summary>
    /// Set on every Update of the matching object, hit or miss; null until an object with that name
    /// has run Update.
    /// </summary>
    public static Transform Ma1R, MuR, MzR, Ma2R, Mi3R, MrD, Mi1D, Me1D, Ml2D, Mn1D, MhD;
    /// <summary>
    /// Ray origin: the object's position with z replaced by -1, rebuilt each frame.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// Hit data is kept only when a ray hits, so after a miss it still holds the last hit, not a
    /// cleared value; the distance becomes infinite.
    /// </summary>
    public static RaycastHit Ha1R, HuR, HzR, Ha2R, Hi3R, HrD, Hi1D, He1D, Hl2D, Hn1D, HhD;
    /// <summary>
    /// Hit distances along the ray; Mathf.Infinity after a miss, and 0 before the matching object's
    /// first Update.
    /// </summary>
    public static float Da1R, DuR, DzR, Da2R, Di3R, DrD, Di1D, De1D, Dl2D, Dn1D, DhD;

    // Usa questo per l'inizializzazione
    void Start()
    {
        // Overwritten in the first Update before any ray is cast, so this value is never used as
        // an origin.
        v = transform.position;
    }

    // Aggiorna ogni frame di gioco
    void Update()
    {
        // Both branches yield the same vector, position with z set to -1: (3, 2, 5) becomes (3, 2,
        // -1), and (3, 2, -1) stays the same.
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }



        // Name checks are exact and case-sensitive; the ifs are independent, but a name matches at
        // most one of them.
        if (name == "a1")
        {

            RaycastHit h;
            // No length or layer mask is given, so the ray is unbounded and uses the default
            // raycast layers.
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                Ha1R = h;
                Da1R = h.distance;
                // Draws only a unit-length line in the Scene view for one frame, not the real hit
                // distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
                
            }
            else
            {
                // Only the distance is reset here, so callers should test it against
                // Mathf.Infinity before reading Ha1R.
                Da1R = Mathf.Infinity;
            }
            Ma1R = this.transform;
        }

        if (name == "u")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                HuR = h;
                DuR = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
               
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR = this.transform;
        }

        if (name == "z")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                HzR = h;
                DzR = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
               
            }
            else
            {
                DzR = Mathf.Infinity;
            }
            MzR = this.transform;
        }

        if (name == "a2")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                Ha2R = h;
                Da2R = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
                
            }
            else
            {
                Da2R = Mathf.Infinity;
            }
            Ma2R = this.transform;
        }

        if (name == "i3")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                Hi3R = h;
                Di3R = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
                
            }
            else
            {
                Di3R = Mathf.Infinity;
            }
            Mi3R = this.transform;
        }

        if (name == "r")
        {

            RaycastHit h;
            // The remaining six names repeat the same pattern, but cast straight down along -y.
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                HrD = h;
                DrD = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = this.transform;
        }

        if (name == "i1")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                Hi1D = h;
                Di1D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                
            }
            else
            {
                Di1D = Mathf.Infinity;
            }
            Mi1D = this.transform;
        }

        if (name == "e1")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                He1D = h;
                De1D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
               
            }
            else
            {
                De1D = Mathf.Infinity;
            }
            Me1D = this.transform;
        }

        if (name == "l2")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                Hl2D = h;
                Dl2D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                
            }
            else
            {
                Dl2D = Mathf.Infinity;
            }
            Ml2D = this.transform;
        }

        if (name == "n1")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                Hn1D = h;
                Dn1D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }
            Mn1D = this.transform;
        }

        if (name == "h")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                HhD = h;
                DhD = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                
            }
            else
            {
                DhD = Mathf.Infinity;
            }
            // Assigned even on a miss, so MhD alone does not show whether HhD is current.
            MhD = this.transform;
        }
    }
}

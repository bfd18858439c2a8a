/*
 * Each object carrying this script casts rays every frame from its own x and y at z = -1,
 * rightward or downward depending on its name, and writes the hit, the hit distance and its own
 * transform into static fields named by letter code and direction (R for right, D for down).
 * Objects named "e3" and "a2" cast both ways. Because the fields are static and shared by all
 * instances, two objects with the same name overwrite each other, and the last one updated in a
 * frame wins.
 */
using UnityEngine;

public class ForJoin63 : MonoBehaviour
{
    /// <summary>
    /// Assigned every frame whether or not the ray hits, so these stay null only until an object
    /// with the matching name has run Update.
    /// </summary>
    public static Transform MaR;
    public static Transform Mr2R;
    public static Transform Ma2R;
    public static Transform Me3R;
    public static Transform Me4R;
    public static Transform Me3D;
    public static Transform Me5D;
    public static Transform MhD;
    public static Transform Ma2D;
    public static Transform Ml2D;
    public static Transform Mr3D;
    /// <summary>
    /// Ray origin, rebuilt in Update before any cast.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// RaycastHit is a struct, so each field holds a copy of the hit from the frame it was stored.
    /// </summary>
    public static RaycastHit HaR;
    public static RaycastHit Hr2R;
    public static RaycastHit Ha2R;
    public static RaycastHit He3R;
    public static RaycastHit He4R;
    public static RaycastHit He3D;
    public static RaycastHit He5D;
    public static RaycastHit HhD;
    public static RaycastHit Ha2D;
    public static RaycastHit Hl2D;
    public static RaycastHit Hr3D;

    /// <summary>
    /// Set to Mathf.Infinity on a miss, so any "closer than" test against these fails rather than
    /// reading a stale distance.
    /// </summary>
    public static float DaR;
    public static float Dr2R;
    public static float Da2R;
    public static float De3R;
    public static float De4R;
    public static float De3D;
    public static float De5D;
    public static float DhD;
    public static float Da2D;
    public static float Dl2D;
    public static float Dr3D;

    // Use this for initialization
    void Start()
    {
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches leave the origin at z = -1; for example, a position of (3, 2, 5) gives an
        // origin of (3, 2, -1). Only colliders that reach the z = -1 plane can be hit.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }		
		if (transform.name == "a")
		{
			RaycastHit hit;
			// On a miss, HaR keeps the previous hit and DaR becomes infinite.
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
                HaR = hit;
                DaR = hit.distance;
                // The direction is a unit vector, so the debug line is one unit long rather than
                // reaching the hit point, and it is drawn only in the editor.
                Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                DaR = Mathf.Infinity;
			}
            MaR = transform;
		}
		if (transform.name == "a2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
                Ha2R = hit;
                Da2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                Da2R = Mathf.Infinity;
			}
            Ma2R = transform;
		}
		if (transform.name == "r2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
                Hr2R = hit;
                Dr2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                Dr2R = Mathf.Infinity;
			}
            Mr2R = transform;
		}
		if (transform.name == "e3")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
                He3R = hit;
                De3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                De3R = Mathf.Infinity;
			}
            Me3R = transform;
		}
		if (transform.name == "e4")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
                He4R = hit;
                De4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                De4R = Mathf.Infinity;
			}
            Me4R = transform;
		}
		// This second "e3" block runs in the same frame as the rightward one, giving this object
		// both a right and a down result.
		if (transform.name == "e3")
		{
			RaycastHit hit;
			// Down casts follow the same pattern as right casts: store the hit and distance, or
			// set the distance to infinity and keep the old hit.
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
                He3D = hit;
                De3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                De3D = Mathf.Infinity;
			}
            Me3D = transform;
		}
		if (transform.name == "e5")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
                He5D = hit;
                De5D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                De5D = Mathf.Infinity;
			}
            Me5D = transform;
		}
		if (transform.name == "h")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
                HhD = hit;
                DhD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                DhD = Mathf.Infinity;
			}
            MhD = transform;
		}
		// "a2" also casts both ways, filling Ha2R/Da2R above and Ha2D/Da2D here.
		if (transform.name == "a2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
                Ha2D = hit;
                Da2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                Da2D = Mathf.Infinity;
			}
            Ma2D = transform;
		}
		if (transform.name == "l2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
                Hl2D = hit;
                Dl2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                Dl2D = Mathf.Infinity;
			}
            Ml2D = transform;
		}
		if (transform.name == "r3")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
                Hr3D = hit;
                Dr3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                Dr3D = Mathf.Infinity;
			}
            // Recorded even on a miss, so Mr3D can be set while Dr3D is infinite.
            Mr3D = transform;
		}
	}
}

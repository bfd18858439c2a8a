/*
 * Each frame, every object carrying this component whose name is one of eleven fixed names casts a
 * ray from its position, with z pinned to -1, and publishes the result into static fields tied to
 * that name. Names b, m, n, o and n1 cast toward +x, while a, f, y, i1, r and b1 cast toward -y.
 * The hit, its distance and the caster's own Transform go into the matching H, D and M statics, so
 * other code can read them without a reference. Because the statics are shared, two objects with
 * the same name overwrite each other, and the last to update in a frame wins.
 */
using UnityEngine;

public class ForJoin152 : MonoBehaviour
{
	/// <summary>
	/// Holds the Transform that last ran the cast for the matching name. It stays null until an
	/// object with that name has updated once.
	/// </summary>
	public static Transform MbR;
	public static Transform MmR;
	public static Transform MnR;
	public static Transform MoR;
	public static Transform Mn1R;
	public static Transform MaD;
	public static Transform MfD;
	public static Transform MyD;
	public static Transform Mi1D;
	public static Transform MrD;
	public static Transform Mb1D;
    /// <summary>
    /// Ray origin. Update rebuilds it before every cast, so the value taken in Start is never used
    /// for a cast.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// A hit keeps its last value when a ray misses, while its distance becomes infinite, so a tile
    /// that stops touching anything no longer reports its old neighbour as adjacent.
    /// </summary>
    public static RaycastHit HbR;
	public static RaycastHit HmR;
	public static RaycastHit HnR;
	public static RaycastHit HoR;
	public static RaycastHit Hn1R;
	public static RaycastHit HaD;
	public static RaycastHit HfD;
	public static RaycastHit HyD;
	public static RaycastHit Hi1D;
	public static RaycastHit HrD;
	public static RaycastHit Hb1D;
	/// <summary>
	/// Distance in world units from the z = -1 origin, or Mathf.Infinity on a miss, so a less-than
	/// test against any finite threshold treats a miss as far away.
	/// </summary>
	public static float DbR;
	public static float DmR;
	public static float DnR;
	public static float DoR;
	public static float Dn1R;
	public static float DaD;
	public static float DfD;
	public static float DyD;
	public static float Di1D;
	public static float DrD;
	public static float Db1D;

	void Start()
	{
		v = transform.position;
	}

	void Update()
	{
        // Both branches give (x, y, -1): an object at (2, 3, 0) casts from (2, 3, -1), and one
        // already at z = -1 keeps its own position, so every ray runs at the same depth.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // Names are compared exactly and case-sensitively, and an object whose name matches none
        // of the eleven casts nothing. This block repeats for m, n, o and n1 with only its fields
        // changed.
        if(transform.name == "b")
		{			
			RaycastHit hit;
	        // With no max distance or layer mask, the nearest collider anywhere along +x counts.
	        if (Physics.Raycast(v, Vector3.right, out hit))
	        {
				HbR = hit;
				DbR = hit.distance;
				// Draws only a one-unit segment in the Scene view, not the full ray up to the hit.
				Debug.DrawRay(v, Vector3.right, Color.red);			
			}
			else
			{
				DbR = Mathf.Infinity;
			}
			MbR = this.transform;
		}
		if(transform.name == "m")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.right, out hit))
	        {
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);			
			}
			else
			{
				DmR = Mathf.Infinity;
			}
			MmR = this.transform;
		}
		if(transform.name == "n")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.right, out hit))
	        {
				HnR = hit;
				DnR = hit.distance;					
				Debug.DrawRay(v, Vector3.right, Color.red);			
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			MnR = this.transform;
		}
		if(transform.name == "o")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.right, out hit))
	        {
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);			
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR = this.transform;
		}
		if(transform.name == "n1")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.right, out hit))
	        {
				Hn1R = hit;
				Dn1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);			
			}
			else
			{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = this.transform;
		}
		// From here the blocks cast along -y instead of +x and feed the D-suffixed fields.
		if(transform.name == "a")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.down, out hit))
	        {
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);				
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			MaD = this.transform;
		}
		if(transform.name == "f")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.down, out hit))
	        {
				HfD = hit;
				DfD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);				
			}
			else
			{
				DfD = Mathf.Infinity;
			}
			MfD = this.transform;
		}
		if(transform.name == "y")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.down, out hit))
	        {
				HyD = hit;
				DyD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);				
			}
			else
			{
				DyD = Mathf.Infinity;
			}
			MyD = this.transform;
		}
		if(transform.name == "i1")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.down, out hit))
	        {
				Hi1D = hit;
				Di1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);				
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			Mi1D = this.transform;
		}
		if(transform.name == "r")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.down, out hit))
	        {
				HrD = hit;
				DrD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);				
			}
			else
			{
				DrD = Mathf.Infinity;
			}
			MrD = this.transform;
		}
		if(transform.name == "b1")
		{			
			RaycastHit hit;
	        if (Physics.Raycast(v, Vector3.down, out hit))
	        {
				Hb1D = hit;
				Db1D = hit.distance;					
				Debug.DrawRay(v, Vector3.down, Color.red);				
			}
			else
			{
				Db1D = Mathf.Infinity;
			}
			// Set after the cast, so the Transform is published even when the ray misses.
			Mb1D = this.transform;
		}
	}
}

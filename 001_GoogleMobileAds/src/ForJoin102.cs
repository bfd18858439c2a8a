/*
 * Each instance casts one ray per frame from its own position, with z forced to -1, and picks the
 * direction and the static slots to fill from its GameObject name. Nine names cast right and seven
 * cast down. Each cast stores three things in static fields that other code reads without needing
 * the instance: the caster's Transform, the latest hit, and the hit distance, which is infinity on
 * a miss. Objects whose names match none of the sixteen cases only refresh v. When two objects
 * share a name, the last one to run Update in a frame overwrites the shared slots.
 */
using UnityEngine;

public class ForJoin102 : MonoBehaviour {

	/// <summary>
	/// Each Transform slot is null until an object with the matching name has run Update once, and
	/// then it is reassigned every frame whether or not the ray hit.
	/// </summary>
	public static Transform MnR;
	public static Transform Ms1R;
	public static Transform MaR;public static Transform Ma1R;public static Transform Mo1R;public static Transform Mn3R;public static Transform Mt2R;
	public static Transform Mo4R;public static Transform Ma3R;
	
	public static Transform Mn1D;
	public static Transform Mr1D;
	public static Transform Mc1D;
	public static Transform Ma2D;public static Transform Mn2D;public static Transform Mu1D;
	public static Transform MdD;


	/// <summary>
	/// Ray origin for this frame. It is the object's x and y with z always -1, so casts from
	/// objects at different depths share one plane.
	/// </summary>
	Vector3 v;
	

	/// <summary>
	/// A hit slot holds the last successful hit only. When a later ray misses, the old hit is kept
	/// rather than cleared, and the distance becomes infinite.
	/// </summary>
	public static RaycastHit HnR;public static RaycastHit Hs1R;
	public static RaycastHit HaR;public static RaycastHit Ha1R;public static RaycastHit Ho1R;public static RaycastHit Hn3R;public static RaycastHit Ht2R;
	public static RaycastHit Ho4R;public static RaycastHit Ha3R;

	public static RaycastHit Hn1D;
	public static RaycastHit Hr1D;
	public static RaycastHit Hc1D;
	public static RaycastHit Ha2D;public static RaycastHit Hn2D; public static RaycastHit Hu1D;
	public static RaycastHit HdD;
	
	/// <summary>
	/// Distance slots are 0 until the first Update of a matching object. A reader cannot tell that
	/// from a hit at zero range, but after a miss the value is Mathf.Infinity, so any comparison
	/// against a threshold fails.
	/// </summary>
	public static float DnR;public static float Ds1R;
	public static float DaR;public static float Da1R;public static float Do1R;public static float Dn3R;public static float Dt2R;
	public static float Do4R;public static float Da3R;
	
	public static float Dn1D;
	public static float Dr1D;
	public static float Dc1D;
	public static float Da2D;public static float Dn2D;public static float Du1D;
	public static float DdD;
	
	void Start () 
	{ 
		v = transform.position;
		}
	
	void Update () 
	{

		// Both branches yield (x, y, -1), so the exact float comparison on z does not change the
		// result. For example, position (3, 2, 0.5) gives origin (3, 2, -1).
		if (transform.position.z == -1f)
		{
				v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1f);
		}

		// These are separate ifs, not else-if, and the names must match exactly, case included.
		// Each one calls Physics.Raycast with no length limit and the default layer mask, so the
		// first collider anywhere to the right counts.
		if (transform.name == "n") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ HnR = InRay;
				DnR = InRay.distance;
				// DrawRay uses the unit direction as its length, so the debug line is always one
				// unit long, not the hit distance. It is drawn only on a hit and appears only in
				// the Scene view.
				Debug.DrawRay(v,Vector3.right,Color.red);} else { DnR = Mathf.Infinity;}
			// The Transform is stored after the cast on every frame, so readers can pair it with
			// the distance even after a miss.
			MnR = transform; }
		if (transform.name == "s1") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Hs1R = InRay;
				Ds1R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Ds1R = Mathf.Infinity;}
			Ms1R = transform; }
		if (transform.name == "a") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ HaR = InRay;
				DaR = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { DaR = Mathf.Infinity;}
			MaR = transform; }
		if (transform.name == "a1") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Ha1R = InRay;
				Da1R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Da1R = Mathf.Infinity;}
			Ma1R = transform; }
		if (transform.name == "o1") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Ho1R = InRay;
				Do1R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Do1R = Mathf.Infinity;}
			Mo1R = transform; }
		if (transform.name == "n3") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Hn3R = InRay;
				Dn3R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Dn3R = Mathf.Infinity;}
			Mn3R = transform; }
		if (transform.name == "t2") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Ht2R = InRay;
				Dt2R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Dt2R = Mathf.Infinity;}
			Mt2R = transform; }
		if (transform.name == "o4") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Ho4R = InRay;
				Do4R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Do4R = Mathf.Infinity;}
			Mo4R = transform; }
		if (transform.name == "a3") 
		{
			RaycastHit InRay; //	if RIGHT COLLIDES
			if (Physics.Raycast (v, Vector3.right, out InRay)) 
			{ Ha3R = InRay;
				Da3R = InRay.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);} else { Da3R = Mathf.Infinity;}
			Ma3R = transform; }

		// The downward group repeats the rightward pattern with Vector3.down. For example, a hit
		// 2.5 units below sets the distance to 2.5, and the next miss sets it to infinity while
		// the old hit stays stored.
		if (transform.name == "n1") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ Hn1D = InRay;
				Dn1D = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { Dn1D = Mathf.Infinity;}
			Mn1D = transform; }
		if (transform.name == "r1") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ Hr1D = InRay;
				Dr1D = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { Dr1D = Mathf.Infinity;}
			Mr1D = transform; }
		if (transform.name == "c1") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ Hc1D = InRay;
				Dc1D = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { Dc1D = Mathf.Infinity;}
			Mc1D = transform; }
		if (transform.name == "a2") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ Ha2D = InRay;
				Da2D = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { Da2D = Mathf.Infinity;}
			Ma2D = transform; }
		if (transform.name == "n2") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ Hn2D = InRay;
				Dn2D = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { Dn2D = Mathf.Infinity;}
			Mn2D = transform; }
		if (transform.name == "u1") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ Hu1D = InRay;
				Du1D = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { Du1D = Mathf.Infinity;}
			Mu1D = transform; }
		// The "d" case is the last check, but its order does not matter because each object's name
		// matches at most one case.
		if (transform.name == "d") 
		{
			RaycastHit InRay; //	if down COLLIDES
			if (Physics.Raycast (v, Vector3.down, out InRay)) 
			{ HdD = InRay;
				DdD = InRay.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);} else { DdD = Mathf.Infinity;}
			MdD = transform; }	
		}
}

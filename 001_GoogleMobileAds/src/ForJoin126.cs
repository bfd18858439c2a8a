/*
 * Each tile object with this component casts a ray from its own position, at a fixed depth of z =
 * -1, and publishes the result in static slots that every instance shares. Tiles in the first
 * group cast to the right, and tiles in the second group cast downward. Each slot keeps three
 * things for its tile: its Transform, its last RaycastHit and its hit distance. A tile is matched
 * to its slots by its exact GameObject name. Objects named "o2" or "e4" match once in each group,
 * so they fill both a right slot and a down slot every frame.
 */
using UnityEngine;


/// <summary>
/// The checks in Update are separate ifs, not else-ifs, so one object can fill more than one slot.
/// An object whose name matches no check casts no ray and writes nothing.
/// </summary>
public class ForJoin126 : MonoBehaviour {

	/// <summary>
	/// M fields with an R suffix hold the Transform of the tile that last cast right under that
	/// name, and D-suffixed ones hold the downward casters. Each stays null until a tile with that
	/// name runs Update. Because the fields are static, two objects with the same name write to the
	/// same slot, and the last one updated in a frame wins.
	/// </summary>
	public static Transform MaR;
	public static Transform Ms5R;
	public static Transform MeR;
	public static Transform Mo2R;
	public static Transform Mt2R;
	public static Transform Mo5R;
	public static Transform Mv1R;
	public static Transform Me4R;
	public static Transform Mo4R;
	public static Transform MdD;
	public static Transform MpD;
	public static Transform MnD;
	public static Transform MtD;
	public static Transform Mo2D;
	public static Transform Mn3D;
	public static Transform Mi1D;
	public static Transform Mr1D;
	public static Transform Mc5D;
	public static Transform Mu4D;
	public static Transform Mt4D;
	public static Transform Ma2D;
	public static Transform Me4D;
	public static Transform Me5D;
	
	
	
	
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any cast, so the value set in Start
	/// is not what the rays use.
	/// </summary>
	Vector3 v;
	
	
	/// <summary>
	/// Until a tile's first hit, its slot holds a default RaycastHit whose collider is null.
	/// </summary>
	public static RaycastHit HaR;
		public static RaycastHit Hs5R;
		public static RaycastHit HeR;
		public static RaycastHit Ho2R;
		public static RaycastHit Ht2R;
		public static RaycastHit Ho5R;
		public static RaycastHit Hv1R;
		public static RaycastHit He4R;
		public static RaycastHit Ho4R;
		public static RaycastHit HdD;
		public static RaycastHit HpD;
		public static RaycastHit HnD;
		public static RaycastHit HtD;
		public static RaycastHit Ho2D;
		public static RaycastHit Hn3D;
		public static RaycastHit Hi1D;
		public static RaycastHit Hr1D;
		public static RaycastHit Hc5D;
		public static RaycastHit Hu4D;
		public static RaycastHit Ht4D;
		public static RaycastHit Ha2D;
		public static RaycastHit He4D;
		public static RaycastHit He5D;
		
	/// <summary>
	/// Distances default to 0 until the tile first casts, and become infinite on a miss.
	/// </summary>
	public static float DaR;
		public static float Ds5R;
		public static float DeR;
		public static float Do2R;
		public static float Dt2R;
		public static float Do5R;
		public static float Dv1R;
		public static float De4R;
		public static float Do4R;
		public static float DdD;
		public static float DpD;
		public static float DnD;
		public static float DtD;
		public static float Do2D;
		public static float Dn3D;
		public static float Di1D;
		public static float Dr1D;
		public static float Dc5D;
		public static float Du4D;
		public static float Dt4D;
		public static float Da2D;
		public static float De4D;
		public static float De5D;
	
	/// <summary>
	/// Caches the starting position in v; Update recomputes it from the live position each frame.
	/// </summary>
	void Start () {
		v = this.transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give an origin of (x, y, -1). For example, a tile at (3, 2, 0) casts from
		// (3, 2, -1), and a tile already at z = -1 keeps its own position. Every ray therefore
		// runs in the z = -1 plane, whatever depth the tile sits at.
		if (this.transform.position.z == -1){
			v = new	Vector3 ( this.transform.position.x, this.transform.position.y, this.transform.position.z  );
			}
		else {
			v = new	Vector3 ( this.transform.position.x, this.transform.position.y, -1.00f  );
			}
		
		//right
		if (this.transform.name ==  "a"   ) {
			RaycastHit hit;
			// The hit is written only when the ray strikes a collider. On a miss the slot keeps the
			// last hit from an earlier frame and the distance becomes infinite, so a stale join no
			// longer reads as live.
			if (Physics.Raycast(v, Vector3.right, out hit )){
				// Physics.Raycast is called with no maximum distance or layer mask. It reports the
				// nearest collider at any range on the default cast layers, and ignores a collider
				// whose volume contains the origin.
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DaR = Mathf.Infinity;
			}
			
			// Set every frame whether or not the ray hit, so the Transform slot is valid even
			// while the distance is infinite.
			MaR = this.transform;
			
		}
		
		// The remaining right-facing blocks repeat the pattern of "a", each with its own H, D and
		// M slot.
		if (this.transform.name ==  "s5"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				Hs5R = hit;
				Ds5R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Ds5R = Mathf.Infinity;
			}
			
			Ms5R = this.transform;
			
		}
		
		if (this.transform.name ==  "e"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				HeR = hit;
				DeR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DeR = Mathf.Infinity;
			}
			
			MeR = this.transform;
			
		}
		
		// "o2" also has a downward block below, so it writes Ho2R/Do2R here and Ho2D/Do2D later in
		// the same frame.
		if (this.transform.name ==  "o2"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				Ho2R = hit;
				Do2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do2R = Mathf.Infinity;
			}
			
			Mo2R = this.transform;
			
		}
		
		if (this.transform.name ==  "t2"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				Ht2R = hit;
				Dt2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dt2R = Mathf.Infinity;
			}
			
			Mt2R = this.transform;
			
		}
		
		if (this.transform.name ==  "o5"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				Ho5R = hit;
				Do5R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do5R = Mathf.Infinity;
			}
			
			Mo5R = this.transform;
			
		}
		
		if (this.transform.name ==  "o4"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				Ho4R = hit;
				Do4R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do4R = Mathf.Infinity;
			}
			
			Mo4R = this.transform;
			
		}
		
		if (this.transform.name ==  "v1"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				Hv1R = hit;
				Dv1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dv1R = Mathf.Infinity;
			}
			
			Mv1R = this.transform;
			
		}
		
		// "e4" has a matching downward block too, so both of its cast directions refresh on each
		// frame.
		if (this.transform.name ==  "e4"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit )){
				He4R = hit;
				De4R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				De4R = Mathf.Infinity;
			}
			
			Me4R = this.transform;
			
		}
		
		
		
		//down
		
		if (this.transform.name ==  "d"   ) {
			RaycastHit hit;
			// Vector3.down is (0, -1, 0), so this ray runs toward lower y in the same z = -1
			// plane.
			if (Physics.Raycast(v, Vector3.down, out hit )){
				HdD = hit;
				DdD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DdD = Mathf.Infinity;
			}
			
			MdD = this.transform;
			
		}
		
		
		
		if (this.transform.name ==  "n"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				HnD = hit;
				DnD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DnD = Mathf.Infinity;
			}
			
			MnD = this.transform;
			
		}
		
		
		
		if (this.transform.name ==  "t"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DtD = Mathf.Infinity;
			}
			
			MtD = this.transform;
			
		}
		
		// Second match for "o2". Its down slots are kept apart from its right slots, so neither
		// result overwrites the other.
		if (this.transform.name ==  "o2"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Do2D = Mathf.Infinity;
			}
			
			Mo2D = this.transform;
			
		}
		
		if (this.transform.name ==  "n3"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Hn3D = hit;
				Dn3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn3D = Mathf.Infinity;
			}
			
			Mn3D = this.transform;
			
		}
		
		if (this.transform.name ==  "i1"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Hi1D = hit;
				Di1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di1D = Mathf.Infinity;
			}
			
			Mi1D = this.transform;
			
		}
		
		if (this.transform.name ==  "r1"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Hr1D = hit;
				Dr1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dr1D = Mathf.Infinity;
			}
			
			Mr1D = this.transform;
			
		}
		
		if (this.transform.name ==  "c5"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Hc5D = hit;
				Dc5D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dc5D = Mathf.Infinity;
			}
			
			Mc5D = this.transform;
			
		}
		
		if (this.transform.name ==  "u4"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Hu4D = hit;
				Du4D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Du4D = Mathf.Infinity;
			}
			
			Mu4D = this.transform;
			
		}
		
		if (this.transform.name ==  "t4"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Ht4D = hit;
				Dt4D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dt4D = Mathf.Infinity;
			}
			
			Mt4D = this.transform;
			
		}
		
		if (this.transform.name ==  "a2"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				Ha2D = hit;
				Da2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da2D = Mathf.Infinity;
			}
			
			Ma2D = this.transform;
			
		}
		
		// Second match for "e4", feeding He4D/De4D/Me4D alongside the right-facing slots filled
		// above.
		if (this.transform.name ==  "e4"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				He4D = hit;
				De4D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De4D = Mathf.Infinity;
			}
			
			Me4D = this.transform;
			
		}
		
		if (this.transform.name ==  "e5"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				He5D = hit;
				De5D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De5D = Mathf.Infinity;
			}
			
			Me5D = this.transform;
			
		}
		
		// Listed last but behaves the same as the other downward blocks, filling HpD, DpD and MpD.
		if (this.transform.name ==  "p"   ) {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit )){
				HpD = hit;
				DpD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DpD = Mathf.Infinity;
			}
			
			// The Transform slot is written after the cast, even on a miss, as in every other
			// block.
			MpD = this.transform;
			
		}
		
		
		
		
	}
}

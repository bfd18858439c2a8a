/*
 * Each frame, every tile object carrying this behaviour casts one ray from its own x and y at
 * depth z = -1. The ray goes right for one set of names and downward for another, and the result
 * is published in public static fields shared by all instances. Which ray and which fields a tile
 * uses depends only on its exact transform name; a name outside the lists only refreshes the ray
 * origin. Each name has a transform field, a hit field and a distance field, so any script can
 * read a tile's nearest neighbour to the right or below without casting its own ray.
 */
using UnityEngine;

/// <summary>
/// Because the fields are static, two objects with the same name write to the same slots, and
/// whichever of their Updates Unity runs later in a frame decides the stored values.
/// </summary>
public class ForJoin173: MonoBehaviour{
/// <summary>
/// Transform slots hold the last object with the matching name that ran Update and stay null until
/// such an object exists; R fields are filled from rightward rays and D fields from downward ones.
/// </summary>
public static Transform MtR;
public static Transform MgR;
public static Transform MzR;
public static Transform MoR;
public static Transform Mo1R;
public static Transform Mc4R;
public static Transform Mc5R;
public static Transform Mn2R;
public static Transform Mc7R;
public static Transform Mc8R;
public static Transform Mi6R;
public static Transform Mc10R;
public static Transform Mo4R;
public static Transform Mr9R;
public static Transform Md1R;
public static Transform Mo5R;
public static Transform Mr10R;
public static Transform Mi9R;
public static Transform Ma4R;
public static Transform Mz2R;
public static Transform MrD;
public static Transform Mp4D;
public static Transform Mc3D;
public static Transform Mf2D;
public static Transform Mc8D;
public static Transform Mp1D;
public static Transform Mi7D;
/// <summary>
/// Ray origin for the current frame, rebuilt at the top of every Update before any cast uses it.
/// </summary>
Vector3 v;
/// <summary>
/// Hit fields keep their last value when a later ray misses, so a tile moved away from its
/// neighbour still holds the old hit until something new is struck; its distance is then infinite.
/// </summary>
public static RaycastHit HtR;
public static RaycastHit HgR;
public static RaycastHit HzR;
public static RaycastHit HoR;
public static RaycastHit Ho1R;
public static RaycastHit Hc4R;
public static RaycastHit Hc5R;
public static RaycastHit Hn2R;
public static RaycastHit Hc7R;
public static RaycastHit Hc8R;
public static RaycastHit Hi6R;
public static RaycastHit Hc10R;
public static RaycastHit Ho4R;
public static RaycastHit Hr9R;
public static RaycastHit Hd1R;
public static RaycastHit Ho5R;
public static RaycastHit Hr10R;
public static RaycastHit Hi9R;
public static RaycastHit Ha4R;
public static RaycastHit Hz2R;
public static RaycastHit HrD;
public static RaycastHit Hp4D;
public static RaycastHit Hc3D;
public static RaycastHit Hf2D;
public static RaycastHit Hc8D;
public static RaycastHit Hp1D;
public static RaycastHit Hi7D;
/// <summary>
/// Distances are in world units from the ray origin at z = -1; a field stays 0 until the tile first
/// casts, and becomes infinite on a miss.
/// </summary>
public static float DtR;
public static float DgR;
public static float DzR;
public static float DoR;
public static float Do1R;
public static float Dc4R;
public static float Dc5R;
public static float Dn2R;
public static float Dc7R;
public static float Dc8R;
public static float Di6R;
public static float Dc10R;
public static float Do4R;
public static float Dr9R;
public static float Dd1R;
public static float Do5R;
public static float Dr10R;
public static float Di9R;
public static float Da4R;
public static float Dz2R;
public static float DrD;
public static float Dp4D;
public static float Dc3D;
public static float Df2D;
public static float Dc8D;
public static float Dp1D;
public static float Di7D;
void Start () {
v=transform.position;
}
/// <summary>
/// The name tests run one after another with no else, so every block whose name matches runs. A
/// script reading these fields in its own Update may see this frame's or the previous frame's
/// values, depending on script execution order.
/// </summary>
void Update () {
// Both branches yield the tile's x and y with z set to -1, so all rays lie in one plane whatever
// depth the tile sits at. For example, a tile at (2, 3, 0) casts from (2, 3, -1).
if (transform.position.z==-1) v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
else v=new Vector3(transform.position.x,transform.position.y,-1);
// Raycast is given no length, so it reaches any collider along the whole ray, and the hit it
// returns is the nearest one.
if (transform.name=="t"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
HtR=hit;
DtR=hit.distance;
// The debug line is drawn only on a hit and is one unit long rather than hit.distance, so in the
// Scene view it shows direction, not reach.
Debug.DrawRay(v,Vector3.right,Color.red);} else {DtR=Mathf.Infinity;}
// The transform slot is written whether or not the ray hit, so readers can still find the tile
// when its distance is infinite.
MtR=transform;}
if (transform.name=="g"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
HgR=hit;
DgR=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {DgR=Mathf.Infinity;}
MgR=transform;}
if (transform.name=="z"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
HzR=hit;
DzR=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {DzR=Mathf.Infinity;}
MzR=transform;}
if (transform.name=="o"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
HoR=hit;
DoR=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {DoR=Mathf.Infinity;}
MoR=transform;}
if (transform.name=="o1"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Ho1R=hit;
Do1R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Do1R=Mathf.Infinity;}
Mo1R=transform;}
if (transform.name=="c4"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hc4R=hit;
Dc4R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dc4R=Mathf.Infinity;}
Mc4R=transform;}
if (transform.name=="c5"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hc5R=hit;
Dc5R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dc5R=Mathf.Infinity;}
Mc5R=transform;}
if (transform.name=="n2"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hn2R=hit;
Dn2R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dn2R=Mathf.Infinity;}
Mn2R=transform;}
if (transform.name=="c7"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hc7R=hit;
Dc7R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dc7R=Mathf.Infinity;}
Mc7R=transform;}
if (transform.name=="c8"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hc8R=hit;
Dc8R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dc8R=Mathf.Infinity;}
Mc8R=transform;}
if (transform.name=="i6"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hi6R=hit;
Di6R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Di6R=Mathf.Infinity;}
Mi6R=transform;}
if (transform.name=="c10"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hc10R=hit;
Dc10R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dc10R=Mathf.Infinity;}
Mc10R=transform;}
if (transform.name=="o4"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Ho4R=hit;
Do4R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Do4R=Mathf.Infinity;}
Mo4R=transform;}
if (transform.name=="r9"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hr9R=hit;
Dr9R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dr9R=Mathf.Infinity;}
Mr9R=transform;}
if (transform.name=="d1"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hd1R=hit;
Dd1R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dd1R=Mathf.Infinity;}
Md1R=transform;}
if (transform.name=="o5"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Ho5R=hit;
Do5R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Do5R=Mathf.Infinity;}
Mo5R=transform;}
if (transform.name=="r10"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hr10R=hit;
Dr10R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dr10R=Mathf.Infinity;}
Mr10R=transform;}
if (transform.name=="i9"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hi9R=hit;
Di9R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Di9R=Mathf.Infinity;}
Mi9R=transform;}
if (transform.name=="a4"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Ha4R=hit;
Da4R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Da4R=Mathf.Infinity;}
Ma4R=transform;}
if (transform.name=="z2"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.right,out hit)) {
Hz2R=hit;
Dz2R=hit.distance;
Debug.DrawRay(v,Vector3.right,Color.red);} else {Dz2R=Mathf.Infinity;}
Mz2R=transform;}
// From here the names cast along Vector3.down, the negative y direction, and fill the D fields.
// For example, a tile at y = 5 whose ray meets a collider face at y = 4 stores a distance of 1.
if (transform.name=="r"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
HrD=hit;
DrD=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {DrD=Mathf.Infinity;}
MrD=transform;}
if (transform.name=="p4"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
Hp4D=hit;
Dp4D=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {Dp4D=Mathf.Infinity;}
Mp4D=transform;}
if (transform.name=="c3"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
Hc3D=hit;
Dc3D=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {Dc3D=Mathf.Infinity;}
Mc3D=transform;}
if (transform.name=="f2"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
Hf2D=hit;
Df2D=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {Df2D=Mathf.Infinity;}
Mf2D=transform;}
// "c8" is also tested for the rightward ray above. This block therefore adds a second, downward
// cast for the same object and fills Hc8D, Dc8D and Mc8D alongside the R fields.
if (transform.name=="c8"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
Hc8D=hit;
Dc8D=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {Dc8D=Mathf.Infinity;}
Mc8D=transform;}
if (transform.name=="p1"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
Hp1D=hit;
Dp1D=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {Dp1D=Mathf.Infinity;}
Mp1D=transform;}
// This is the last downward name. A tile with any other name casts nothing and leaves every shared
// field untouched.
if (transform.name=="i7"){
RaycastHit hit;
if (Physics.Raycast(v,Vector3.down,out hit)) {
Hi7D=hit;
Di7D=hit.distance;
Debug.DrawRay(v,Vector3.down,Color.red);} else {Di7D=Mathf.Infinity;}
Mi7D=transform;}
}
}

/*
 * Each frame, every instance whose GameObject name matches one of a fixed set of names casts a ray
 * from its position, with z forced to -1, either rightward (+x) or downward (-y). It publishes the
 * hit, distance and its own transform into static fields, one slot per name and direction, so
 * other scripts can read them without holding a reference. Objects named "a" and "o2" fill both a
 * rightward and a downward slot.
 */
using UnityEngine;
			
public class ForJoin60: MonoBehaviour {
/// <summary>
/// Each slot stays null until an object with the matching name runs Update. If several objects
/// share a name, they overwrite the same slot, and the last to update wins.
/// </summary>
public static Transform MaR,MsR,Mt2R,Mo2R,Ml2R,MeR,Mi1R,Mo4R,MoD,MaD,Mo2D,MiD,Mr2D,Mt4D,Mn1D;
 Vector3 v;
/// <summary>
/// Hit fields only change when a ray hits; on a miss they keep the previous frame's values, while
/// the distance fields become infinite.
/// </summary>
public static RaycastHit HaR,HsR,Ht2R,Ho2R,Hl2R,HeR,Hi1R,Ho4R,HoD,HaD,Ho2D,HiD,Hr2D,Ht4D,Hn1D;
/// <summary>
/// The distances read 0 until the first Update of the matching object.
/// </summary>
public static float DaR,DsR,Dt2R,Do2R,Dl2R,DeR,Di1R,Do4R,DoD,DaD,Do2D,DiD,Dr2D,Dt4D,Dn1D;
		
	void Start (){
	v=transform.position;
	}
	void Update (){
	// Both branches build the same origin, with z equal to -1. For example, an object at (3,2,5)
	// casts from (3,2,-1), so every ray travels in the z=-1 plane.
	if(transform.position.z==-1)
	{
	v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
	}
	else
	{
	v=new Vector3(transform.position.x,transform.position.y,-1);
	}
	if(name=="a") {
	RaycastHit aRHit;
	// A cast with no length argument has no distance limit, so any collider to the right is found.
	if(Physics.Raycast(v,Vector3.right, out aRHit)) {
	HaR=aRHit;
	DaR=aRHit.distance;
	// The debug line is one unit long whatever the hit distance, and it is drawn only on a hit.
	Debug.DrawRay(v,Vector3.right,Color.red);} else {DaR=Mathf.Infinity;}
	// The transform is stored on both hit and miss.
	MaR=transform;}
	if(name=="s") {
	RaycastHit sRHit;
	if(Physics.Raycast(v,Vector3.right, out sRHit)) {
	HsR=sRHit;
	DsR=sRHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {DsR=Mathf.Infinity;}
	MsR=transform;}
	if(name=="t2") {
	RaycastHit t2RHit;
	if(Physics.Raycast(v,Vector3.right, out t2RHit)) {
	Ht2R=t2RHit;
	Dt2R=t2RHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {Dt2R=Mathf.Infinity;}
	Mt2R=transform;}
	if(name=="o2") {
	RaycastHit o2RHit;
	if(Physics.Raycast(v,Vector3.right, out o2RHit)) {
	Ho2R=o2RHit;
	Do2R=o2RHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {Do2R=Mathf.Infinity;}
	Mo2R=transform;}
	if(name=="l2") {
	RaycastHit l2RHit;
	if(Physics.Raycast(v,Vector3.right, out l2RHit)) {
	Hl2R=l2RHit;
	Dl2R=l2RHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {Dl2R=Mathf.Infinity;}
	Ml2R=transform;}
	if(name=="e") {
	RaycastHit eRHit;
	if(Physics.Raycast(v,Vector3.right, out eRHit)) {
	HeR=eRHit;
	DeR=eRHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {DeR=Mathf.Infinity;}
	MeR=transform;}
	if(name=="i1") {
	RaycastHit i1RHit;
	if(Physics.Raycast(v,Vector3.right, out i1RHit)) {
	Hi1R=i1RHit;
	Di1R=i1RHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {Di1R=Mathf.Infinity;}
	Mi1R=transform;}
	if(name=="o4") {
	RaycastHit o4RHit;
	if(Physics.Raycast(v,Vector3.right, out o4RHit)) {
	Ho4R=o4RHit;
	Do4R=o4RHit.distance;
	Debug.DrawRay(v,Vector3.right,Color.red);} else {Do4R=Mathf.Infinity;}
	Mo4R=transform;}
	if(name=="o") {
	RaycastHit oDHit;
	// Downward casts use -Vector3.up, which is (0,-1,0).
	if(Physics.Raycast(v,-Vector3.up, out oDHit)) {
	HoD=oDHit;
	DoD=oDHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {DoD=Mathf.Infinity;}
	MoD=transform;}
	// This is a second check on "a", made for its downward slot.
	if(name=="a") {
	RaycastHit aDHit;
	if(Physics.Raycast(v,-Vector3.up, out aDHit)) {
	HaD=aDHit;
	DaD=aDHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {DaD=Mathf.Infinity;}
	MaD=transform;}
	if(name=="o2") {
	RaycastHit o2DHit;
	if(Physics.Raycast(v,-Vector3.up, out o2DHit)) {
	Ho2D=o2DHit;
	Do2D=o2DHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {Do2D=Mathf.Infinity;}
	Mo2D=transform;}
	if(name=="i") {
	RaycastHit iDHit;
	if(Physics.Raycast(v,-Vector3.up, out iDHit)) {
	HiD=iDHit;
	DiD=iDHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {DiD=Mathf.Infinity;}
	MiD=transform;}
	if(name=="r2") {
	RaycastHit r2DHit;
	if(Physics.Raycast(v,-Vector3.up, out r2DHit)) {
	Hr2D=r2DHit;
	Dr2D=r2DHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {Dr2D=Mathf.Infinity;}
	Mr2D=transform;}
	if(name=="t4") {
	RaycastHit t4DHit;
	if(Physics.Raycast(v,-Vector3.up, out t4DHit)) {
	Ht4D=t4DHit;
	Dt4D=t4DHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {Dt4D=Mathf.Infinity;}
	Mt4D=transform;}
	if(name=="n1") {
	RaycastHit n1DHit;
	if(Physics.Raycast(v,-Vector3.up, out n1DHit)) {
	Hn1D=n1DHit;
	Dn1D=n1DHit.distance;
	Debug.DrawRay(v,-Vector3.up,Color.red);} else {Dn1D=Mathf.Infinity;}
	Mn1D=transform;}
	}
}

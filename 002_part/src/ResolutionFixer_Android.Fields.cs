using System;
using UnityEngine;

// The field half of ResolutionFixer_Android: the fields its Start uses. The ratios are floating
// point, as the 0.9 example in Start needs.
public partial class ResolutionFixer_Android
{
	public GameObject MainCamera;
	public bool ChangeX;
	public bool ChangeY;
	public bool ChangeXRotated;
	public bool ChangeYRotated;
	public int WorkingXorRatio;
	public int WorkingYorRatio;
	public int HeightStore;
	public int WidthStore;
	public float ratiox;
	public float ratioy;
	public float xdistance;
	public float newxdistance;
}

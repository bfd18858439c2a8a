/*
 * Moves this object sideways at startup so that its horizontal distance from the camera object
 * named "Main Camera" scales with how the screen's width-to-height ratio compares with a 10:16
 * reference. Start sets ChangeX to true and the other three flags to false just before testing
 * them, so only the first branch runs. The other branches would also rescale localScale.y or
 * localScale.x.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ResolutionFixer_Android : MonoBehaviour
{
	public virtual void Start ()
	{
		// GameObject.Find returns null when no object has this name, and the camera reads below
		// would then throw.
		MainCamera = GameObject.Find ("Main Camera");
		WorkingXorRatio = 10;
		WorkingYorRatio = 16;
		ChangeXRotated = (ChangeY = (ChangeYRotated = false));
		ChangeX = true;
		HeightStore = Screen.height;
		WidthStore = Screen.width;
		// Cross-multiplying compares width/height with 10/16 without a division. For example,
		// 800x1280 gives 12800 for both, so the ratio is 1 and nothing moves.
		ratiox = Screen.width * WorkingYorRatio;
		ratioy = Screen.height * WorkingXorRatio;
		if (ChangeX) {
			xdistance = transform.position.x - MainCamera.transform.position.x;
			// Only the offset from the camera is scaled, and the change in the offset is then
			// added to the current x position.
			newxdistance = xdistance * (ratiox / ratioy);
			var varx = transform.position.x + (newxdistance - xdistance);
			// Transform.position returns a Vector3 struct copy, so the copy is edited and assigned
			// back.
			var vector = transform.position;
			vector.x = varx;
			transform.position = vector;
		}
		if (ChangeY) {
			var vary = transform.localScale.y * ratioy / ratiox;
			var vector2 = transform.localScale;
			vector2.y = vary;
			transform.localScale = vector2;
			xdistance = transform.position.y - MainCamera.transform.position.y;
			newxdistance = xdistance * (ratioy / ratiox);
			var yery = transform.position.y + (newxdistance - xdistance);
			var vector3 = transform.position;
			vector3.y = yery;
			transform.position = vector3;
		}
		if (ChangeXRotated) {
			var vary = transform.localScale.y * ratiox / ratioy;
			var vector4 = transform.localScale;
			vector4.y = vary;
			transform.localScale = vector4;
			xdistance = transform.position.x - MainCamera.transform.position.x;
			newxdistance = xdistance * (ratiox / ratioy);
			var varx = transform.position.x + (newxdistance - xdistance);
			var vector5 = transform.position;
			vector5.x = varx;
			transform.position = vector5;
		}
		if (ChangeYRotated) {
			var varx = transform.localScale.x * ratioy / ratiox;
			var vector7 = transform.localScale;
			vector7.x = varx;
			transform.localScale = vector7;
			xdistance = transform.position.y - MainCamera.transform.position.y;
			newxdistance = xdistance * (ratioy / ratiox);
			var yery = transform.position.y + (newxdistance - xdistance);
			var vector9 = transform.position;
			vector9.y = yery;
			transform.position = vector9;
		}
	}
}

/*
 * Scrolls a rigidbody vertically while the primary mouse button or touch is held, and keeps its
 * local y between -106 and 117.
 */
using System;
using UnityEngine;

[Serializable]
public partial class scrolllevels : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		// The clamp runs every frame. Zeroing the vertical velocity at either limit stops the body
		// from moving further out.
		if (transform.localPosition.y <= -106) {
			var vector = rigidbody.velocity;
			vector.y = 0;
			rigidbody.velocity = vector;
			var vector3 = transform.localPosition;
			vector3.y = -106;
			transform.localPosition = vector3;
		}
		if (transform.localPosition.y >= 117) {
			var vector5 = rigidbody.velocity;
			vector5.y = 0;
			rigidbody.velocity = vector5;
			var vector7 = transform.localPosition;
			vector7.y = 117;
			transform.localPosition = vector7;
		}
		if (Input.GetMouseButtonDown (0)) {
			move = true;
			timA = 0;
			timB = 0;
		}
		// Releasing resets the counters but leaves the velocity as it is, so the scroll keeps its
		// speed until it reaches a limit.
		if (Input.GetMouseButtonUp (0)) {
			move = false;
			timA = 0;
			timB = 0;
		}
		if (Input.GetMouseButton (0)) {
			if (Input.GetAxis ("Mouse Y") < -0.5f) {
				timA++;
				// Velocity is first set on the third qualifying frame since the press. Slower
				// frames do not reset the count.
				if (timA > 2) {
					var vector9 = rigidbody.velocity;
					vector9.y = -50;
					rigidbody.velocity = vector9;
				}
			}
			if (Input.GetAxis ("Mouse Y") > 0.5f) {
				timB++;
				if (timB > 2) {
					var vector11 = rigidbody.velocity;
					vector11.y = 50;
					rigidbody.velocity = vector11;
				}
			}
		}
	}
}

/*
 * On start, for displays whose width-to-height ratio is between 1.7 and 1.8, sets the camera
 * aspect to Width/Height. It then narrows the play button and player horizontally by 0.7514.
 */
using UnityEngine;

public class IosResolution : MonoBehaviour
{
		public float Width;
		public float Height;

		public GameObject Player1;
		public GameObject PlayButton;
		public float targetRatio;

		float AdjustRatio = 0.7514f;

		void Update ()
		{
		}

		void Start ()
		{
				// For example, 1920x1080 gives about 1.78, which falls in the adjusted range.
				float ratio = (float)Screen.currentResolution.width / Screen.currentResolution.height;
				if (ratio >= 1.7f) {
						
						if (ratio <= 1.8f) {
								Camera viewCamera = GetComponent<Camera> ();
				
								viewCamera.aspect = Width / Height;

								if (PlayButton != null && Player1 != null) {
										PlayButton.transform.localScale = new Vector3 (PlayButton.transform.localScale.x * AdjustRatio, PlayButton.transform.localScale.y, PlayButton.transform.localScale.z);
										Player1.transform.localScale = new Vector3 (Player1.transform.localScale.x * AdjustRatio, Player1.transform.localScale.y, Player1.transform.localScale.z);
								}
						}
				}

		}
	

}

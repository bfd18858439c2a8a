using UnityEngine;

public class loader_rotation : MonoBehaviour {

    // Update is called once per frame
    private void Update() {
        // Rotates 2 degrees clockwise each frame, tied to frame rate. At 60 fps that is 120
        // degrees per second, one turn every 3 seconds.
        transform.Rotate(0, 0, -2);
    }
}

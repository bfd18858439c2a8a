using UnityEngine;

public class main_animation : MonoBehaviour {
    public Animator box_move;

    // Use this for initialization
    private void Start() {
        // Sets the flag immediately so the menu animation plays from the first frame.
        box_move.SetBool("start", true);
    }

    // Update is called once per frame
    private void Update() {
        // Set again every frame so the animation stays running even if something else clears
        // "start".
        box_move.SetBool("start", true);
    }
}

/*
 * Holds the shared page index i, set to 1 when this component starts.
 */
using UnityEngine;

public class i_info : MonoBehaviour {
    public static int i;

    private void Start() {
        i = 1;
    }
}

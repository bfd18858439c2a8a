/*
 * Destroys any object that collides with or enters the trigger of this one.
 */
using UnityEngine;

public class soldavik_col : MonoBehaviour {

    private void OnCollisionEnter(Collision c) {
        Destroy(c.gameObject);
    }

    private void OnTriggerEnter(Collider c) {
    
        Destroy(c.gameObject);
    }
}

using UnityEngine;

public class Myplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Clicking this object's collider opens the pack selection scene.
    /// </summary>
    void OnMouseDown()
    {
        Application.LoadLevel("Pack_Scene");
    }
}

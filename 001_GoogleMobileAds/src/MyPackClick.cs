using UnityEngine;

public class MyPackClick : MonoBehaviour {

    public static int pack = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
       // Static, so the chosen pack value survives the scene load below.
       pack = 1;
       Application.LoadLevel("Menu_Scene");
    }
}

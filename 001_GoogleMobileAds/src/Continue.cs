/*
 * On click, counts a resume in BackClick.pauseCounter, restores time scale 1 and lifts the pause
 * panel to y 40.
 */
using UnityEngine;

public class Continue : MonoBehaviour
{
	public Transform Pause_Panel;

	// Use this for initialization
	void Start ()
	{
	
	}


	void OnMouseDown ()
	{
		BackClick.pauseCounter++;
		Time.timeScale = 1;
		Pause_Panel.position = new Vector3 (Pause_Panel.position.x, 40f, Pause_Panel.position.z);
	}
}

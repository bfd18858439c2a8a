/*
 * Runs the main screen. On start it sets SetLevelFirst, finds the panels by name and, if
 * splash.referral is set, disables the rajmudra collider and starts a frame counter. After more
 * than 150 frames, the first_ref_code panel animates on and the referral flag is cleared. Each
 * frame it also fixes the camera size and handles Escape. In Packs, Escape loads MainScreen.
 * Elsewhere it closes ref or ref_code and reopens Coins, closes Coins, or quits.
 */
using UnityEngine;

public class MainBack : MonoBehaviour {
	
	GameObject coin_panel;
	GameObject first_ref_panel;
	GameObject ref_panel;
	GameObject refcode_panel;
	GameObject loading;


	int reff_counter;
	bool reff_bool;
	void Start () {
		PlayerPrefs.SetInt ("SetLevelFirst", 1);
		coin_panel = GameObject.Find ("Coins");	
		ref_panel = GameObject.Find ("ref");
		refcode_panel = GameObject.Find ("ref_code");
		loading = GameObject.Find ("loading");

		first_ref_panel = GameObject.Find ("first_ref_code");
		if (splash.referral) {
			GameObject.Find("rajmudra").collider.enabled = false;
			reff_bool = true;
			reff_counter = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (reff_bool) {
			reff_counter++;
		}
		// This counts frames, not seconds, so the delay of 151 frames depends on frame rate.
		// Clearing splash.referral keeps a later Start from repeating it.
		if (reff_counter > 150 && reff_bool) {
			GameObject.Find ("first_ref_code").GetComponent<Animator>().SetBool("on",true);
			reff_bool = false;
			splash.referral = false;

		}

		// This is set every frame, so it overrides any other change to the orthographic size.
		camera.orthographicSize = 14f;

		if (Input.GetKeyDown (KeyCode.Escape)) {
						if (Application.loadedLevelName == "Packs") {
								Application.LoadLevel ("MainScreen");	
						} else if (ref_panel.GetComponent<Animator> ().GetBool ("on")) {
								ref_panel.GetComponent<Animator> ().SetBool ("on", false);
								coin_panel.GetComponent<Animator> ().SetBool ("on", true);
						} else if ((loading.transform.position.y == 0 && refcode_panel.transform.position.y == 0) || (loading.transform.position.y == 0 && first_ref_panel.transform.position.y == 0)
								|| (loading.transform.position.y != 0 && first_ref_panel.transform.position.y == 0) || (loading.transform.position.y != 0 && refcode_panel.transform.position.y == 0)) {

								if (loading.transform.position.y == 0 && refcode_panel.transform.position.y == 0) {
										// The y written back is the same 0, so this branch leaves
										// the position as it was.
										loading.transform.position = new Vector3 (loading.transform.position.x, 0, loading.transform.position.z);
								} else if (loading.transform.position.y == 0 && first_ref_panel.transform.position.y == 0) {
										loading.transform.position = new Vector3 (loading.transform.position.x, 0, loading.transform.position.z);
								} else if (loading.transform.position.y != 0 && first_ref_panel.transform.position.y == 0) {
								} else if (loading.transform.position.y != 0 && refcode_panel.transform.position.y == 0) {
										refcode_panel.GetComponent<Animator> ().SetBool ("on", false);
										coin_panel.GetComponent<Animator> ().SetBool ("on", true);
								}
						} else {
								if (coin_panel.GetComponent<Animator> ().GetBool ("on")) {
										coin_panel.GetComponent<Animator> ().SetBool ("on", false);
								} else {
										// Reached when no handled panel is open and Coins is off.
										Application.Quit ();
								}
						}
				}

	}
}

/*
 * Zooms an orthographic camera with a two-finger pinch. Once fewer than two fingers remain, it
 * keeps the object g inside a box that narrows as the view widens. Start stores the loaded scene
 * index under current_level in PlayerPrefs and copies it to the signed-in user's row of
 * UserDataTable on Parse. Both branches of Update clamp the camera size to 8–15, which keeps it
 * inside the bands the position limits are written for.
 */
using UnityEngine;
using Parse;

public class PinchZoom : MonoBehaviour {

	public int current;
	/// <summary>
	/// Turns the per-frame change in finger distance, in pixels, into a change of camera size,
	/// together with Time.deltaTime.
	/// </summary>
	private float orthoZoomSpeed = 3f;
	public GameObject g;
	
	// Use this for initialization
	void Start () {
		int level = Application.loadedLevel;
		PlayerPrefs.SetInt ("current_level", level);
		// current is read back from PlayerPrefs, so it equals the scene index just written.
		current = PlayerPrefs.GetInt ("current_level");

		var queryUser = from gameScore in ParseObject.GetQuery ("UserDataTable")
									where gameScore.Get<string>("user_name") == ParseUser.CurrentUser.Username
									select gameScore;

		// Runs after the query completes: the first row whose user_name matches the signed-in user
		// gets current_level overwritten and saved. Neither call is awaited, so Start returns
		// before the backend is updated.
		queryUser.FirstAsync().ContinueWith(t => { ParseObject gameScore = t.Result;
								gameScore["current_level"] = current;
								gameScore.SaveAsync ();

		});
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// If there are two touches on the device...
		if (Input.touchCount == 2) {
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);

			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			// deltaMagnitudeDiff is positive when the fingers close, so pinching in grows the size
			// and zooms out. Fingers going from 200 to 180 pixels apart at 60 frames per second
			// add 20 * 3 * 0.016 = 0.96 to the size.
			if (GetComponent<Camera>().orthographic) {
				// ... change the orthographic size based on the change in distance between the touches.
				GetComponent<Camera>().orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed*Time.deltaTime;
				// Keep the orthographic size between 8 and 15.
				GetComponent<Camera>().orthographicSize = Mathf.Clamp (GetComponent<Camera>().orthographicSize, 8f,15f);
			} 
		}

		// Position limits apply only while not pinching. Each band below caps g's x and y, from 0
		// at the widest view up to ±5 on x and ±7 on y at the closest. With size clamped to 8–15
		// the bands cover the range without overlap, so exactly one of them runs.
		if(Input.touchCount<2) {
			
			
			GetComponent<Camera>().orthographicSize = Mathf.Clamp (GetComponent<Camera>().orthographicSize, 8f,15f);
			// Above 14.4, g is pinned to x = 0 and y = 0.
			if(GetComponent<Camera>().orthographicSize > 14.4 && GetComponent<Camera>().orthographicSize <=15) 
			{ 
				if(g.transform.position.x>0f)
					g.transform.position = new Vector3(0f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-0f)
					g.transform.position = new Vector3(-0f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>0f)
					g.transform.position = new Vector3(g.transform.position.x, 0f, g.transform.position.z);
				if(g.transform.position.y<-0f)
					g.transform.position = new Vector3(g.transform.position.x, -0f, g.transform.position.z);
			}
			if(GetComponent<Camera>().orthographicSize >=14 && GetComponent<Camera>().orthographicSize <= 14.4) 
			{
				if(g.transform.position.x>1f)
					g.transform.position = new Vector3(1f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-1f)
					g.transform.position = new Vector3(-1f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>1f)
					g.transform.position = new Vector3(g.transform.position.x, 1f, g.transform.position.z);
				if(g.transform.position.y<-1f)
					g.transform.position = new Vector3(g.transform.position.x, -1f, g.transform.position.z);
			}
			if(GetComponent<Camera>().orthographicSize >=13 && GetComponent<Camera>().orthographicSize < 14) 
			{
				if(g.transform.position.x>2f)
					g.transform.position = new Vector3(2f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-2f)
					g.transform.position = new Vector3(-2f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>2f)
					g.transform.position = new Vector3(g.transform.position.x, 2f, g.transform.position.z);
				if(g.transform.position.y<-2f)
					g.transform.position = new Vector3(g.transform.position.x, -2f, g.transform.position.z);
			}
			if(GetComponent<Camera>().orthographicSize >=12 && GetComponent<Camera>().orthographicSize < 13) 
			{
				if(g.transform.position.x>3f)
					g.transform.position = new Vector3(3f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-3f)
					g.transform.position = new Vector3(-3f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>3f)
					g.transform.position = new Vector3(g.transform.position.x, 3f, g.transform.position.z);
				if(g.transform.position.y<-3f)
					g.transform.position = new Vector3(g.transform.position.x, -3f, g.transform.position.z);			}
			// From here down, the y bound grows faster than the x bound: at size 11.5, x is held
			// within ±3 but y within ±4.
			if(GetComponent<Camera>().orthographicSize >=11 && GetComponent<Camera>().orthographicSize <12) 
			{
				if(g.transform.position.x>3f)
					g.transform.position = new Vector3(3f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-3f)
					g.transform.position = new Vector3(-3f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>4f)
					g.transform.position = new Vector3(g.transform.position.x, 4f, g.transform.position.z);
				if(g.transform.position.y<-4f)
					g.transform.position = new Vector3(g.transform.position.x, -4f, g.transform.position.z);
			}
			if(GetComponent<Camera>().orthographicSize >=10 && GetComponent<Camera>().orthographicSize < 11) 
			{
				if(g.transform.position.x>4f)
					g.transform.position = new Vector3(4f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-4f)
					g.transform.position = new Vector3(-4f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>5f)
					g.transform.position = new Vector3(g.transform.position.x, 5f, g.transform.position.z);
				if(g.transform.position.y<-5f)
					g.transform.position = new Vector3(g.transform.position.x, -5f, g.transform.position.z);
			}
			if(GetComponent<Camera>().orthographicSize >=9 && GetComponent<Camera>().orthographicSize < 10) 
			{
				if(g.transform.position.x>4f)
					g.transform.position = new Vector3(4f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.x<-4f)
					g.transform.position = new Vector3(-4f, g.transform.position.y, g.transform.position.z);
				if(g.transform.position.y>6f)
					g.transform.position = new Vector3(g.transform.position.x, 6f, g.transform.position.z);
				if(g.transform.position.y<-6f)
					g.transform.position = new Vector3(g.transform.position.x, -6f, g.transform.position.z);
			}
			// At the closest zoom g may move up to 5 on x and 7 on y, so a y of 9 becomes 7.
			if(GetComponent<Camera>().orthographicSize >=8 && GetComponent<Camera>().orthographicSize < 9) 
			{
			if(g.transform.position.x>5f)
				g.transform.position = new Vector3(5f, g.transform.position.y, g.transform.position.z);
			if(g.transform.position.x<-5f)
				g.transform.position = new Vector3(-5f, g.transform.position.y, g.transform.position.z);
			if(g.transform.position.y>7f)
				g.transform.position = new Vector3(g.transform.position.x, 7f, g.transform.position.z);
			if(g.transform.position.y<-7f)
					g.transform.position = new Vector3(g.transform.position.x, -7f, g.transform.position.z);
			}
		}
	}
}

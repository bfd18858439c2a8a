/*
 * Counts down 300 seconds while isUnityAdTimerRunning is set and publishes the whole seconds left
 * in unityAdTimerCount, then resets and stops itself; the object persists across scene loads.
 */
using UnityEngine;

public class UnityAdTimeHandler : MonoBehaviour {
	public static bool isUnityAdTimerRunning;
	public static int unityAdTimerCount;
	private float unityAdMaxCount = 300;
	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad (transform.gameObject);
	}
	private void FixedUpdate()
	{
		if (isUnityAdTimerRunning) 
		{
			print("max : "+unityAdMaxCount+"\nad count : "+unityAdTimerCount);
			if (unityAdMaxCount > 0)
			{
				unityAdMaxCount -= Time.deltaTime;
				unityAdTimerCount = (int)unityAdMaxCount;
			}
			else
			{
				unityAdMaxCount = 300;
				isUnityAdTimerRunning = false;
			}
		}
	}
}

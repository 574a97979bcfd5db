/*
 * On start, forces the target frame rate to 60 when it is unset, non-positive or above 60.
 */
using UnityEngine;

public class FrameRateLimiter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.targetFrameRate <= 0 || Application.targetFrameRate > 60)
		{
			Application.targetFrameRate = 60;
		}			
		
	}
	
}

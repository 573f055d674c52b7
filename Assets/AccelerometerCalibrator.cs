/*
 * Stores a baseline accelerometer reading and each frame publishes the current reading minus it;
 * Calliberate resets the baseline.
 */
using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour {
	
	static Vector3 FirstInput;
	public static Vector3 CalliberatedInput;
	static Vector3 initCallibrate;
	
	void Start () {

		FirstInput=Vector3.zero;
		FirstInput=Input.acceleration;
	}

	void Update()
	{
		CalliberatedInput=Input.acceleration-FirstInput;
	}
	
	public static void Calliberate()
	{
		FirstInput=Input.acceleration;
	}
}

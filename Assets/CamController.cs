/*
 * Tilts the camera toward the input, taken from calibrated accelerometer values on Android or the
 * Horizontal/Vertical axes elsewhere, only while above y = 20; at or below that it snaps back to
 * its starting angles.
 */
using UnityEngine;

public class CamController : MonoBehaviour
{
	private Vector3 rot,startRot;
	private Vector3 input;

	void Start ()
	{
		startRot=rot=transform.localEulerAngles;
	}
	
	void Update ()
	{
		input=(Application.platform==RuntimePlatform.Android) ? AccelerometerCalibrator.CalliberatedInput : new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"),0);
		if(transform.position.y>20f)
		{
			rot.x = Mathf.LerpAngle(rot.x, input.y*45, Time.deltaTime*1.75f);
			rot.y = Mathf.LerpAngle(rot.y, input.x*70, Time.deltaTime*1.5f);
			rot.z = Mathf.LerpAngle(rot.z, input.x*50, Time.deltaTime*1.5f);
			transform.localEulerAngles=rot;
		}
		else
		{
			transform.localEulerAngles=startRot;
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flies the plane in play from its throttle and the tilt or joystick input, works the landing
/// gear, steps the level-1 tutorial and lands the plane at the level clear.
/// </summary>
public class HeliController : MonoBehaviour {
	public static HeliController instance;
	public static bool startMove = true, tiltControl, gearShow;
	public Slider Throttle;
	public float speed, speedBoost = 1;
	public bool allowRotation = true, isTakeOff, isLandingGear, isNatureLines, islanded_Success, mov_status;
	public Camera missionCompleteCamera;
	public GameObject mCameraObj, cockpitCamera;

	void OnEnable () {
		instance = this;
	}
	void Start () {
		// Controls 0 is tilt, as the glow that Game_Manager lights.
		tiltControl = PlayerPrefs.GetInt ("Controls") == 0;
	}
	void Update () {
		gearShow = isTakeOff && isLandingGear;
		if (!startMove || islanded_Success)
			return;
		speed = Throttle.value * speedBoost;
		mov_status = speed > 0;
		Vector3 input = tiltControl ? AccelerometerCalibrator.CalliberatedInput : (Vector3)Aircraft_Handle.position;
		if (allowRotation) {
			transform.Rotate (-input.y * 60 * Time.deltaTime, input.x * 60 * Time.deltaTime, 0);
		}
		GetComponent<Rigidbody> ().velocity = transform.forward * speed * 100;
		// Tutorial: Demo 1 waits for a pull up or down, 2 for the gear going up, 4 for a turn.
		if (PlayerPrefs.GetInt ("Demo") == 1 && Mathf.Abs (input.y) > 0.5f) {
			PlayerPrefs.SetInt ("Demo", 2);
		} else if (PlayerPrefs.GetInt ("Demo") == 4 && Mathf.Abs (input.x) > 0.5f) {
			PlayerPrefs.SetInt ("Demo", 5);
		}
	}
	public void landingDownGear () {
		isLandingGear = true;
		plane_activator.show_wheels_to_camera ();
	}
	public void landingUpGear () {
		isLandingGear = false;
		plane_activator.hide_wheels_from_camera ();
		if (PlayerPrefs.GetInt ("Demo") == 2) {
			PlayerPrefs.SetInt ("Demo", 4);
		}
	}
	public void leadToLandingCode () {
		speed = 0;
		mov_status = false;
		islanded_Success = true;
		GetComponent<Rigidbody> ().velocity = Vector3.zero;
		mCameraObj.GetComponent<Camera> ().enabled = false;
		cockpitCamera.GetComponent<Camera> ().enabled = false;
		missionCompleteCamera.enabled = true;
		Game_Manager.isComplete = true;
	}
	public void afterBoatRescue () {
		islanded_Success = false;
		speed = 0;
		Throttle.value = 0;
		mCameraObj.GetComponent<Camera> ().enabled = true;
		missionCompleteCamera.enabled = false;
	}
}

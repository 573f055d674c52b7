/*
 * Sets up levels 1, 4, 8 and 9 when enabled, choosing by the saved "levels" preference. Level 1
 * activates its objects and lets the helicopter move at once. Levels 4, 8 and 9 configure a timed
 * mission, show their intro objects and call okFtn three seconds later. okFtn releases movement,
 * starts the mission timer and hides the intro cameras and statements. The static
 * HeliController.startMove is shared with the helicopter code, and this handler leaves it false
 * for any other level value.
 */
using UnityEngine;

public class level1Handler : MonoBehaviour {

	public GameObject[] level1Objs;
	public GameObject[] level4Objs;
	public GameObject planeActiv,levelComplete,level4Cam,missionDial;

	public GameObject level8Objs,level8MissionStatement;
	public GameObject level9Objs,level9MissionStatement,level9Cam,level9ClearObj;

	private plane_activator planeActivatScript;

	void OnEnable () {
		// GetComponent finds the script even while planeActiv is still inactive.
		planeActivatScript = planeActiv.GetComponent<plane_activator> ();
		HeliController.startMove = false;
		if (PlayerPrefs.GetInt ("levels") == 1) {
			planeActiv.SetActive (true);
			for (int i=0; i<level1Objs.Length; i++) {
				level1Objs [i].SetActive (true);
			}
			HeliController.startMove = true;
		}else if(PlayerPrefs.GetInt ("levels") == 4){
			planeActivatScript.missionTime = 90f;
			planeActivatScript.isTime_Based = true;
			for (int i=0; i<level4Objs.Length; i++) {
				level4Objs [i].SetActive (true);
			}


			// The three-second delay gives the intro objects time on screen before okFtn starts
			// the timer.
			Invoke ("okFtn",3f);

		}else if(PlayerPrefs.GetInt ("levels") == 8){
			planeActivatScript.missionTime = 60f;
			planeActivatScript.isTime_Based = true;

			planeActiv.SetActive(true);
			level8Objs.SetActive(true);
			level8MissionStatement.SetActive(true);

			Invoke ("okFtn",3f);
		}else if(PlayerPrefs.GetInt ("levels") == 9){
			planeActivatScript.missionTime = 70f;

			planeActivatScript.isTime_Based = true;

			level9Objs.SetActive(true);
			level9MissionStatement.SetActive(true);
			level9Cam.SetActive(true);
			Invoke ("okFtn",3f);
		}
	}
	public void okFtn(){
		HeliController.startMove = true;
		planeActiv.SetActive (true);
		planeActivatScript.startTimer = true;

		if (PlayerPrefs.GetInt ("levels") == 4) {
			levelComplete.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("levels") == 9) {
			level9ClearObj.SetActive(true);
		}

		// These are hidden whatever the level, so every one of these references must be assigned
		// even for levels that never showed them.
		level4Cam.SetActive (false);
		level9Cam.SetActive (false);
		missionDial.SetActive (false);
		level8MissionStatement.SetActive (false);
		level9MissionStatement.SetActive (false);
		HeliController.startMove = true;
	}
}

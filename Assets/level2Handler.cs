/*
 * Sets up levels 2, 3, 6, 7 and 10 at scene start from the saved "levels" preference, with the
 * helicopter held still until a branch releases it. Level 2 shows a boat-rescue intro camera and
 * hands off to okFtn after three seconds, and okFtn in turn calls level5handler.GotItFtn. Levels 3
 * and 10 pass race setup to level5handler.raceFtn. Levels 6 and 7 start their mission timers
 * immediately.
 */
using UnityEngine;

public class level2Handler : MonoBehaviour {

	public GameObject Btn1x;
	public GameObject[] boatRescueLevel,aircraftLevel, raceLevel;
	public GameObject planeAct,cameralevel2,levelcleareffect;
	public GameObject level7Objs;
	private plane_activator planeActivatScript;

	
	public level5handler level5Script;

	
	void Start () {
		planeActivatScript = planeAct.GetComponent<plane_activator> ();
		HeliController.startMove = false;
		if (PlayerPrefs.GetInt ("levels") == 2) {
			Btn1x.SetActive(false);

			cameralevel2.SetActive (true);
			for (int i=0; i<boatRescueLevel.Length; i++) {
				boatRescueLevel [i].SetActive (true);
			}
			// The plane activator stays off during the intro, and okFtn turns it back on.
			planeAct.SetActive (false);
			Invoke ("okFtn",3f);

		}else if(PlayerPrefs.GetInt ("levels") == 3 || PlayerPrefs.GetInt ("levels") == 10){
			planeActivatScript.isTime_Based = false;
			planeAct.SetActive (true);
			cameralevel2.SetActive (false);
			for (int i=0; i<raceLevel.Length; i++) {
				raceLevel [i].SetActive (true);
			}
			// Relies on level5handler.instance, which that class's Start assigns, already being
			// set when this runs.
			level5handler.instance.raceFtn ();
			Btn1x.SetActive(true);
		}else if(PlayerPrefs.GetInt ("levels") == 6){
			planeActivatScript.missionTime = 120f;
			planeActivatScript.isTime_Based = true;

			for (int i=0; i<aircraftLevel.Length; i++) {
				aircraftLevel [i].SetActive (true);
			}
			planeActivatScript.startTimer = true;
			planeAct.SetActive(true);
			Btn1x.SetActive(true);
			HeliController.startMove = true;
		}else if(PlayerPrefs.GetInt ("levels") == 7){
			planeActivatScript.missionTime = 70f;
			planeActivatScript.isTime_Based = true;
			planeActivatScript.startTimer = true;
			level7Objs.SetActive(true);
			planeAct.SetActive(true);
			Btn1x.SetActive(true);
			HeliController.startMove = true;
		}
	}
	public void okFtn(){
		HeliController.startMove = true;
		planeAct.SetActive(true);
		planeActivatScript.startTimer = true;
		cameralevel2.SetActive (false);
		levelcleareffect.SetActive (true);
		
		if (PlayerPrefs.GetInt ("levels") == 2) {
			level5Script.GotItFtn ();
		}
		HeliController.startMove = true;
	}
}

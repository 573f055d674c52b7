/*
 * Runs the boat-rescue hand-off and the race start-up for the levels that use them. Other handlers
 * call GotItFtn to end the rescue intro, or raceFtn to begin a race. racingFtn reveals the racers
 * and the first countdown digit, then starts fading the overlay. LateUpdate drives the overlay
 * fades and steps the countdown down. On the last digit it releases the helicopter and starts the
 * hoMove guides, and for levels 3 and 10 it keeps adjusting guide speed by waypoint.
 */
using UnityEngine;

public class level5handler : MonoBehaviour {
	public GameObject rescueBoatText,cylinder,greenPointer,purplePointer;
	public GameObject[] racePlanes;
	public int racePlaneCounter;
	public static level5handler instance;
	public static bool isMissions;
	public GameObject fadingImg;
	public static bool fadein,fadeout;
	public GameObject xbtn1,arrowcube;
	public GameObject[] racingPlane;
	public GameObject popupImg,level5Canvas,boat,passinginstr;

	public GameObject[] countDown,countDownRight;
	public GameObject startingImg;
	public GameObject missionCompleteImg;

	public hoMove guider1;

	// Use this for initialization
	void Start () {
		greenPointer.SetActive (true);
		purplePointer.SetActive (false);
		fadein = false;
		fadeout = false;
		// Other scripts call into this handler through this static, which stays null until Start
		// runs.
		instance = this;
		racePlaneCounter = 0;
	}

	/// <summary>
	/// Ends the boat-rescue intro: swaps the guidance markers for the rescue objects, restores the
	/// gameplay UI, unpauses time, and leaves the helicopter stopped with the main camera active.
	/// </summary>
	public void GotItFtn(){
		cylinder.SetActive (true);
		greenPointer.SetActive (false);
		xbtn1.SetActive (true);
		arrowcube.SetActive (false);
		rescueBoatText.SetActive (false);
		Game_Manager.instance.gamePlay.SetActive (true);
		Game_Manager.instance.joyStick.SetActive (true);
		
		Time.timeScale = 1;
		HeliController.instance.islanded_Success = false;
		
		HeliController.instance.mCameraObj.GetComponent<Camera>().enabled = true;
		HeliController.instance.cockpitCamera.GetComponent<Camera>().enabled = false;
		HeliController.instance.missionCompleteCamera.enabled = false;
		// Attaches the mission-complete camera to the object tagged Player so that it follows the
		// helicopter.
		HeliController.instance.missionCompleteCamera.transform.parent = GameObject.FindWithTag ("Player").transform;
		
		Game_Manager.isComplete = false;
		Game_Manager.isFailed = false;
		HeliController.instance.mov_status = false;
		HeliController.instance.Throttle.value = 0;
		HeliController.instance.speed = 0;
		HeliController.instance.isNatureLines = true;
		plane_activator.instance.missionTime = 120f;
	}



	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Starts the race at once, lowering the landing gear first if it is not already down.
	/// </summary>
	public void raceFtn(){
		
		if (!HeliController.instance.isLandingGear) {
			HeliController.instance.landingDownGear();
		}
		// Clearing fadeout keeps LateUpdate from taking the delayed path and calling racingFtn a
		// second time.
		fadeout = false;
		Debug.Log ("inside racing ftn");
		racingFtn ();
	}

	void LateUpdate ()
	{
		if (fadein) {
			// The fade-in lowers alpha by 0.4 per second, so going from fully opaque takes about
			// 2.5 seconds. It stops once alpha drops below zero.
			if (fadingImg.GetComponent<UnityEngine.UI.Image> ().color.a >= 0) {
				Color tempcol = fadingImg.GetComponent<UnityEngine.UI.Image> ().color;
				tempcol.a -= 0.4f * Time.deltaTime;
				fadingImg.GetComponent<UnityEngine.UI.Image> ().color = tempcol;
			}
		} else if (fadeout) {
			// Rotation stays blocked from here until the countdown shows its final digit.
			HeliController.instance.allowRotation = false;
			fadingImg.SetActive (true);
			if (fadingImg.GetComponent<UnityEngine.UI.Image> ().color.a <= 1) {
				Color tempcol = fadingImg.GetComponent<UnityEngine.UI.Image> ().color;
				tempcol.a += 0.4f * Time.deltaTime;
				fadingImg.GetComponent<UnityEngine.UI.Image> ().color = tempcol;
			} else {
				// Once alpha passes 1 the fade-out is done: the gear comes down, fadeout is
				// cleared so this branch runs only once, and the race starts five seconds later.
				if (!HeliController.instance.isLandingGear) {
					HeliController.instance.landingDownGear();
				}
				fadeout = false;
				Debug.Log ("inside racing ftn");
				Invoke ("racingFtn",5f);
			}
		}
		

		// Skipped while paused or when no object is tagged Player. Within 300 units of the boat,
		// the passing instruction is shown.
		if (Time.timeScale != 0 && GameObject.FindWithTag ("Player") != null) {
			Vector3 plPos = GameObject.FindWithTag ("Player").transform.position;
			
			float mag = Vector3.Distance (plPos, boat.transform.position);
			
			if (mag < 300) {
				if (passinginstr.activeSelf == false) {
					passinginstr.SetActive (true);
				}
			}
		}

		// Countdown chain 3 → 2 → 1 → 0: a digit advances once its text alpha is 0.1 or less. Its
		// alpha is reset to 1, it is hidden and the next digit is shown, mirrored on
		// countDownRight. The else-if order allows at most one step per frame, and both arrays
		// need at least four entries.
		if (countDown [2].activeSelf && countDown [2].GetComponent<UnityEngine.UI.Text>().color.a<=0.1f) {
				Color tempcol = countDown [2].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDown [2].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDown [2].SetActive (false);
				countDown [1].SetActive (true);

				tempcol = countDownRight [2].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDownRight [2].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDownRight [2].SetActive (false);
				countDownRight [1].SetActive (true);
				
		} else if (countDown [1].activeSelf && countDown [1].GetComponent<UnityEngine.UI.Text>().color.a<=0.1f) {
				Color tempcol = countDown [1].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDown [1].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDown [1].SetActive (false);
				countDown [0].SetActive (true);
				
				tempcol = countDownRight [1].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDownRight [1].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDownRight [1].SetActive (false);
				countDownRight [0].SetActive (true);
				
				// Rotation control returns when the final digit appears, one step before the
				// helicopter may move.
				HeliController.instance.allowRotation = true;
		}else if (countDown [3].activeSelf && countDown [3].GetComponent<UnityEngine.UI.Text>().color.a<=0.1f) {
				Color tempcol = countDown [3].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDown [3].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDown [3].SetActive (false);
				countDown [2].SetActive (true);
				
				tempcol = countDownRight [3].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDownRight [3].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDownRight [3].SetActive (false);
				countDownRight [2].SetActive (true);
				
		} else if (countDown [0].activeSelf && countDown [0].GetComponent<UnityEngine.UI.Text>().color.a<=0.1f) {
				Color tempcol = countDown [0].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDown [0].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDown [0].SetActive (false);
				
				tempcol = countDownRight [0].GetComponent<UnityEngine.UI.Text>().color;
				tempcol.a = 1;
				countDownRight [0].GetComponent<UnityEngine.UI.Text>().color = tempcol;
				countDownRight [0].SetActive (false);
				
				HeliController.startMove = true;
				hoMove.instance.StartMove ();
				fadingImg.SetActive(false);
				guider1.StartMove ();
		}

		// Guide speed by waypoint index: level 3 uses 5 for points 1–5 and 8 past point 6. Points
		// 0 and 6 leave the speed unchanged.
		if (PlayerPrefs.GetInt ("levels") == 3) {
			if (hoMove.instance.currentPoint < 6 && hoMove.instance.currentPoint > 0) {
				hoMove.instance.ChangeSpeed(5);
			} else if(hoMove.instance.currentPoint > 6){
				hoMove.instance.ChangeSpeed(8);
			}
		} else if (PlayerPrefs.GetInt ("levels") == 10) {
			// Level 10 steps both guides up by range. For example, currentPoint 13 falls in 13–23
			// and sets 30. The exact values 0, 6, 12, 24 and 36 match no branch and keep the
			// previous speed.
			if (hoMove.instance.currentPoint < 6 && hoMove.instance.currentPoint > 0) {
				hoMove.instance.ChangeSpeed(15);
				guider1.ChangeSpeed(15);
			} else if(hoMove.instance.currentPoint < 12 && hoMove.instance.currentPoint > 6){
				hoMove.instance.ChangeSpeed(25);
				guider1.ChangeSpeed(25);
			} else if(hoMove.instance.currentPoint < 24 && hoMove.instance.currentPoint > 12){
				hoMove.instance.ChangeSpeed(30);
				guider1.ChangeSpeed(30);
			}else if(hoMove.instance.currentPoint < 36 && hoMove.instance.currentPoint > 24){
				hoMove.instance.ChangeSpeed(45);
				guider1.ChangeSpeed(45);
			}else if(hoMove.instance.currentPoint > 36){
				hoMove.instance.ChangeSpeed(45);
				guider1.ChangeSpeed(45);
			}
		}
	}

	/// <summary>
	/// Reveals the first countdown digit on both sides and the racing planes, switches the
	/// helicopter out of its rescue state and restores the gameplay UI.
	/// </summary>
	public void racingFtn(){
		countDown [3].SetActive (true);
		countDownRight [3].SetActive (true);
		racingPlane [0].SetActive (true);
		racingPlane [3].SetActive (true);
		racePlanes [0].SetActive (true);
		racePlanes [1].SetActive (true);
		racePlanes [2].SetActive (true);
		racePlanes [3].SetActive (true);
		racePlanes [4].SetActive (true);
		
		HeliController.instance.afterBoatRescue();
		
		Game_Manager.instance.gamePlay.SetActive(true);
		
		fadein = true;
		Game_Manager.instance.joyStick.SetActive(true);
	}
	
}

/*
 * Runs one level's session. Awake picks the plane index and the control hint from PlayerPrefs.
 * Start enables the matching HeliController, resets the static flags, spends one health slot, and
 * then either starts play or shows the out-of-health alert. Update watches the static isPause,
 * isComplete and isFailed flags; it shows the pause, complete or failed dialogue once and uses
 * Invoke to schedule sounds, rewards and the next scene. Cash, health, unlocked levels and the
 * current level number live in PlayerPrefs, so each scene load rebuilds its state from those keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;
public class Game_Manager : MonoBehaviour
{
	public Text planeRecommendationText;
	public Text planeRecommendationTextRight;
	public Aircraft_Handle aircraftScript;
	/// <summary>
	/// Highlights for the two control schemes: index 0 is tilt and index 1 is joystick, matching
	/// the Controls value that controlFtn saves.
	/// </summary>
	public GameObject[] glowControl;
	public bool isDemo_level;
	public bool isSegull_level;
	public GameObject segull;
	//Bool Values
	public static bool isPause, isComplete;
	/// <summary>
	/// True means Update's complete or failed handling has not run yet. Start sets both to true,
	/// and Update clears each one after its first pass.
	/// </summary>
	bool isCompleteOnce, isFailedOnce;
	public static bool isLevelShow;
	/// <summary>
	/// Static, so it keeps its value across scene loads. Start clears it, and LateUpdate sets it on
	/// Level5 when hoMove passes point 46.
	/// </summary>
	public static bool isFailed;
	public Text current_level_text;
	private int currentLevelNumber;
	public GameObject[] Player_Collection;
	public GameObject player;
	public GameObject gamePlay;
	Animation play_anim;
	//Dialogue
	public GameObject pauseDialogue;
	public GameObject completeDialogue;
	public GameObject failedDialogue;
	//score
	public GameObject scoreObj;
	public GameObject joyStick;
	public GameObject Camera_Start_anim;
	public Camera main_Camera;
	Text scoreText;
	/// <summary>
	/// Static running cash total. Start loads it from p_Cash, and completion adds current_score to
	/// it.
	/// </summary>
	public static int score;
	/// <summary>
	/// Reward for this run only, set by the sprite_obj_count switch in Update. It stays 0 until the
	/// level completes.
	/// </summary>
	int current_score;
	public GameObject loading;
	public GameObject[] health;
	public GameObject Alert;
	/// <summary>
	/// Static count that completion reads to pick the reward tier. Start resets it to 0.
	/// </summary>
	public static int sprite_obj_count;
	public GameObject[] stars_on_Complete;
	public GameObject[] stars_on_CompleteRight;
	public static bool isLevel_Continue;
	public Text cashEarned;
	public GameObject throtle_Slider;
	Slider th_Slider;
	public GameObject handle_anim, hand;
	/// <summary>
	/// Set by disable_start_camera after 3 seconds; the next Update consumes it through came_on.
	/// </summary>
	bool isCamera;
	//Square_Check_Point
	public GameObject squareCheckPoint;
	/// <summary>
	/// Lets the pass-through sound in countScore play only once per load.
	/// </summary>
	bool isSquare_Sound = true;
	//Local_Variable;
	int player_number;
	//Script_Refrences;
	public HeliController hel;
	public static Game_Manager instance;
	public GameObject reviveDlg;
	public Text starText, timeText, cashEarnedText, rewardEarnedText;
	public Text RstarText, RtimeText, RcashEarnedText, RrewardEarnedText;
	float timerValue=0;
	/// <summary>
	/// setOnce guards the p_Cash credit on completion. onFailedCallOnce is shared by the complete
	/// and failed paths, so whichever reaches it first schedules the only automatic scene change.
	/// </summary>
	bool setOnce,onFailedCallOnce=true;
	/// <summary>
	/// One dictionary reused by both analytics methods.
	/// </summary>
	Dictionary<string, object> parameters = new Dictionary<string,object>();
	//Level Config
	public int menuLevelNumber = 1;
	public static bool nextLevel;
	public int current_Level = 1;
	/// <summary>
	/// Health slot index shared across loads. Its initial 10 is only the default stored when
	/// health_Index is missing.
	/// </summary>
	public static int current_Level_unlocked = 1, index = 10;
	/// <summary>
	/// Runs before Start. It maps plane 6 onto 4, so Start's switch picks Player_Collection[4]. It
	/// records Demo as 1 only for a first-level run of the Level1 new scene, and as 10 otherwise.
	/// It also lights the glow for the saved control scheme.
	/// </summary>
	void Awake ()
	{
		setOnce = true;
		instance = this;

		if (Store_Manager.plane_number == 6)
			player_number = 4;
		else
			player_number = Store_Manager.plane_number;

		if (PlayerPrefs.GetInt ("levels") == 1 && Application.loadedLevelName.Equals("Level1 new")) {
			PlayerPrefs.SetInt("Demo",1);  
			PlayerPrefs.Save();
		}
		else{
			PlayerPrefs.SetInt("Demo",10);  
			PlayerPrefs.Save();
		}

		if (PlayerPrefs.GetInt ("Controls") == 0) {
			glowControl [0].SetActive (true);
			glowControl [1].SetActive (false);
		} else {
			glowControl [0].SetActive (false);
			glowControl [1].SetActive (true);
		}	
		timerValue=0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	/// <summary>
	/// Saves the chosen scheme and switches input. 0 turns on tilt by disabling aircraftScript and
	/// the joystick texture; any other value turns the joystick back on. cont indexes glowControl
	/// directly, so it must be a valid index into that array.
	/// </summary>
	public void controlFtn(int cont)
	{
		PlayerPrefs.SetInt ("Controls", cont);
		PlayerPrefs.Save ();
		glowControl [0].SetActive (false);
		glowControl [1].SetActive (false);
		glowControl [cont].SetActive (true);
		if (PlayerPrefs.GetInt ("Controls") == 0) 
		{
			aircraftScript.enabled=false;
			joyStick.GetComponent<GUITexture>().enabled=false;
			HeliController.tiltControl=true;
		} 
		else {
			aircraftScript.enabled=true;
			joyStick.GetComponent<GUITexture>().enabled=true;
			HeliController.tiltControl=false;
		}
	}
	void Start ()
	{
		// Plane numbers 0 to 2 share Player_Collection[0], 3 uses [3], and 4 to 6 use [4]. The
		// chosen object's HeliController becomes hel.
		switch (player_number) {
		case 0:
			player = Player_Collection [0];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 1:
			player = Player_Collection [0];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 2:
			player = Player_Collection [0];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 3:
			player = Player_Collection [3];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 4:
			player = Player_Collection [4];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 5:
			player = Player_Collection [4];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 6:
			player = Player_Collection [4];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		}
		// Statics keep their values across scene loads. Without this reset, a reload after a
		// pause, failure or completion would start with stale flags and a time scale of 0.
		Time.timeScale = 1;
		isPause = false;
		isLevelShow = false;
		isFailed = false;
		isFailedOnce = true;
		isComplete = false;
		isCompleteOnce = true;
		onFailedCallOnce=true;
		isLevel_Continue = false;
		pauseDialogue.SetActive (false);
		completeDialogue.SetActive (false);
		failedDialogue.SetActive (false);
		scoreText = scoreObj.GetComponent<Text> ();
		loading.SetActive (false);
		sprite_obj_count = 0;
		current_Level_unlocked = 1;
		// If p_Cash has never been saved, score keeps its previous static value.
		if (PlayerPrefs.HasKey ("p_Cash")) {
			score = PlayerPrefs.GetInt ("p_Cash");
		}
		// On first run this stores the static index, 10 by default. Each load then reads it and
		// spends one slot: a stored 10 becomes 9, and a stored 0 becomes -1, which show_health
		// treats as out of health. A stored -1 stays -1.
		if (!PlayerPrefs.HasKey ("health_Index")) {
			PlayerPrefs.SetInt ("health_Index", index);
		}

		if (PlayerPrefs.HasKey ("health_Index")) {
			index = PlayerPrefs.GetInt ("health_Index");
			if (index > -1) {
				index--;
			}
		}
		show_health ();
		// After 3 seconds isCamera is set, and the next Update hands the camera from SmoothLookAt
		// to SmoothFollow.
		Invoke ("disable_start_camera", 3);
		th_Slider = throtle_Slider.GetComponent<Slider> ();
		// Polls the checkpoint distance every 0.2 seconds.
		InvokeRepeating ("countScore", 0.2f, 0.2f);
		current_level_text.text = current_Level + "";

		play_anim = gamePlay.GetComponent<Animation> ();
		if (isDemo_level) {
			InvokeRepeating ("play_throtle_animation", 1.5f, 0.2f);
		}
		// Hides any banner or interstitial still showing, then shows the smart banner unless
		// adfree is 1.
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.HideAdmobInterstitial ();
		if (PlayerPrefs.GetInt ("adfree") != 1) {
			AdsManager.Instance.showSmartBanner ();
		}
	}

	/// <summary>
	/// Used on segull levels instead of game_Play_active. It hands the view from the main camera to
	/// the segull object and halves game speed after 2.5 seconds. Invoke delays run on scaled time,
	/// so any later delay takes twice as long in real time.
	/// </summary>
	void segull_camera(){
		main_Camera.enabled = false;
		main_Camera.GetComponent<SmoothFollow>().enabled=false;
		segull.SetActive (true);
		Invoke ("time_scale_down", 2.5f);
	}

	void time_scale_down(){
		Time.timeScale = 0.5f;
	}
	/// <summary>
	/// Repeats every 0.2 seconds on demo levels. While Demo is 0 it plays the throttle hint unless
	/// game_play is playing. Once the slider passes half, it sets Demo to 1 and hides the hand
	/// hint, which stops both branches.
	/// </summary>
	void play_throtle_animation ()
	{
		if (PlayerPrefs.GetInt ("Demo") == 0 && !play_anim.IsPlaying ("game_play")) {
			play_anim ["throttle_slide"].speed = 1;
			play_anim.Play ("throttle_slide");
		}
		if (th_Slider.value > 0.5f && PlayerPrefs.GetInt ("Demo") == 0) {
			PlayerPrefs.SetInt ("Demo", 1);
			handle_anim.GetComponent<Image> ().enabled = false;
			handle_anim.SetActive (false);
			hand.SetActive (false);
		}
	}
	void game_Play_Sound ()
	{
		PlaySound.instance.PlayFollowRouteSound ();
	}
	void game_Play_active ()
	{
		gamePlay.SetActive (true);
		play_anim.Play ("game_play", PlayMode.StopSameLayer);
		PlaySound.instance.PlayIncreaseSpeedSound();
		joyStick.SetActive (true);
	}
	/// <summary>
	/// Shows the heart at index and starts the level, clamping any index above 10 to 10 first. A
	/// negative index means no health is left: the fly sound pauses, the HUD and joystick hide, and
	/// Alert shows instead of play starting. The index is then written back to health_Index.
	/// </summary>
	void show_health ()
	{
		if (index >= 0 && index <= 10) {
			health [index].SetActive (true);
			level_type ();
		}
		else if(index>10)
		{
			index=10;
			health[index].SetActive(true);
			level_type();
		}
		else{
			PlaySound.instance.flySound_Pause();
			gamePlay.SetActive (false);
			Alert.SetActive (true);
			joyStick.SetActive (false);
		}
		PlayerPrefs.SetInt ("health_Index", index);
	}
	/// <summary>
	/// Segull levels cut to the segull camera after 2 seconds. Other levels show the HUD after 0.5
	/// seconds and play the route sound at 2 seconds.
	/// </summary>
	void level_type ()
	{
		if (isSegull_level) {
			Invoke ("segull_camera", 2f);
			print ("gameplay");
		} else {
			Invoke ("game_Play_active", 0.5f);
			Invoke ("game_Play_Sound", 2);
		}
	}
	public void Bonus_health ()
	{
		button_click_sound ();
	}
	/// <summary>
	/// Refills health to index 1 and reloads the scene. Start then decrements it, so the new run
	/// shows health[0].
	/// </summary>
	public void bonus_health_granted ()
	{
		index = 1;
		PlayerPrefs.SetInt ("health_Index", index);
		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive (false);
		loading.SetActive (true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		Application.LoadLevel (Application.loadedLevel);
	}
	void disable_start_camera ()
	{
		isCamera = true;
	}
	void came_on ()
	{
		Camera_Start_anim.GetComponent<SmoothLookAt> ().enabled = false;
		Camera_Start_anim.GetComponent<SmoothFollow> ().enabled = true;
		isCamera = false;
	}
	/// <summary>
	/// popUpAd and showAdmob_Banner do nothing when adfree is 1; HideAdmobBanner hides the native
	/// ad regardless.
	/// </summary>
	void popUpAd(){
		if (PlayerPrefs.GetInt ("adfree") != 1) {
				AdsManager.Instance.showUnityHeyzap ();
		}
	}
	void showAdmob_Banner(){
		if (PlayerPrefs.GetInt ("adfree") != 1) {
			AdsManager.Instance.showNativeAds("large");
		}
	}
	void HideAdmobBanner(){
		AdsManager.Instance.hideLargeNativeAd();
	}
	/// <summary>
	/// timerValue adds each frame's time, so it holds the seconds played since load.
	/// </summary>
	public void LateUpdate(){
		timerValue=timerValue+Time.deltaTime;
		// The gcCanvas canvas is managed only in these three scenes. It is hidden while time is
		// stopped or the alert, failure or revive dialogue shows, except that it stays visible
		// with the mission-complete camera on unless the alert is open. Otherwise it is shown.
		if (Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level2 new") {
			if (Time.timeScale == 0 || Alert.activeInHierarchy || isFailed || reviveDlg.activeInHierarchy) {

				if (!HeliController.instance.missionCompleteCamera.enabled) {
						GameObject.FindWithTag ("gcCanvas").GetComponent<Canvas> ().enabled = false;
				} 
				else {
					if (!instance.Alert.activeInHierarchy) {
						GameObject.FindWithTag ("gcCanvas").GetComponent<Canvas> ().enabled = true;
					} 
					else {
						GameObject.FindWithTag ("gcCanvas").GetComponent<Canvas> ().enabled = false;
					}
				}
			} else if (Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level2 new")
				GameObject.FindWithTag ("gcCanvas").GetComponent<Canvas> ().enabled = true;
			// On Level5, passing point 46 on hoMove's path counts as failure, which Update then
			// handles.
			if (Application.loadedLevelName == "Level5") {
				if (hoMove.instance.currentPoint > 46) {
					isFailed = true;
				}
			}
		}
	}
	void Update ()
	{
		if (isCamera) came_on ();
		// Escape is ignored once the level has ended or the health alert is up, so the pause
		// dialogue cannot cover those screens.
		if (Input.GetKeyDown (KeyCode.Escape)  && !isComplete && !isFailed && !Alert.activeInHierarchy && Time.timeScale !=0.002f) {
			isPause = !isPause;
			if (isPause) {
				PlaySound.instance.flySound_Pause();
				button_click_sound ();
				Time.timeScale = 0;
				pauseDialogue.SetActive (true);
				gamePlay.SetActive (false);
				completeDialogue.SetActive (false);
				failedDialogue.SetActive (false);
				joyStick.SetActive (false);
				popUpAd ();
				showAdmob_Banner ();
			} else {
				Time.timeScale = 1;
				PlaySound.instance.PlaneSoundCheck();
				PlaySound.instance.flySoundCheck();
				pauseDialogue.SetActive (false);
				joyStick.SetActive (true);
				play_anim.Play ("game_play", PlayMode.StopSameLayer);
				gamePlay.SetActive (true);
				completeDialogue.SetActive (false);
				failedDialogue.SetActive (false);
				HideAdmobBanner ();
			}
		}	

		// Completion wins over failure: this block needs !isFailed, and the failed block needs
		// !isComplete.
		if (isComplete && !isFailed && !isPause) {
			
			if (isCompleteOnce) {	
				HeliController.instance.isNatureLines=false;
				isCompleteOnce = false;
				PlaySound.instance.flySound_Pause();
				PlaySound.instance.PlayCompleteSound ();
				//Rewards
				switch (sprite_obj_count) {
				// The reward is (sprite_obj_count + 1) × 1000, so 0 gives 1000 and 4 gives 5000. A
				// count of 0 or 1 lights one star, 2 or 3 light two, and 4 lights three; any other
				// count adds nothing and lights no star. Each lit star schedules a star sound at a
				// staggered delay.
				case 0:
					current_score += 1000;
					stars_on_Complete [0].SetActive (true);
					stars_on_CompleteRight [0].SetActive (true);
					Invoke ("mission_complete_Reward", 0.1f);
					break;
				case 1:
					current_score += 2000;
					stars_on_Complete [0].SetActive (true);
					stars_on_CompleteRight [0].SetActive (true);
					Invoke ("mission_complete_Reward", 0.1f);
					break;
				case 2:
					current_score += 3000;
					stars_on_Complete [0].SetActive (true);
					stars_on_Complete [1].SetActive (true);
					stars_on_CompleteRight [0].SetActive (true);
					stars_on_CompleteRight [1].SetActive (true);
					Invoke ("mission_complete_Reward", 0.1f);
					Invoke ("mission_complete_Reward", 0.4f);
					break;
				case 3:
					current_score += 4000;
					stars_on_Complete [0].SetActive (true);
					stars_on_Complete [1].SetActive (true);
					stars_on_CompleteRight [0].SetActive (true);
					stars_on_CompleteRight [1].SetActive (true);
					Invoke ("mission_complete_Reward", 0.1f);
					Invoke ("mission_complete_Reward", 0.4f);
					break;
				case 4:
					current_score += 5000;
					stars_on_Complete [0].SetActive (true);
					stars_on_Complete [1].SetActive (true);
					stars_on_Complete [2].SetActive (true);
					stars_on_CompleteRight [0].SetActive (true);
					stars_on_CompleteRight [1].SetActive (true);
					stars_on_CompleteRight [2].SetActive (true);
					Invoke ("mission_complete_Reward", 0.1f);
					Invoke ("mission_complete_Reward", 0.5f);
					Invoke ("mission_complete_Reward", 0.7f);
					break;
				}
				// Time-based Level5 completes differently: nothing is unlocked or credited here,
				// the mission image shows, and moveToBoat freezes time after 3 seconds.
				if (Application.loadedLevelName == "Level5" && plane_activator.instance.isTime_Based) {
					level5handler.instance.missionCompleteImg.SetActive (true);
					gamePlay.SetActive (false);
					joyStick.SetActive (false);
					Invoke ("moveToBoat", 3f);
				} else {
					// level_Unlocked only grows, so replaying an earlier level does not lower it.
					if (PlayerPrefs.GetInt ("level_Unlocked") < current_Level + 1) {
						PlayerPrefs.SetInt ("level_Unlocked", current_Level + 1);
					}	
					current_Level_unlocked = current_Level + 1;
					score = score + current_score;
					gamePlay.SetActive (false);
					completeDialogue.SetActive (true);
					joyStick.SetActive (false);
					Invoke ("mission_complete_Welldone", 0.96f);

					// Calculate the cash..
					float timeBonus=0;

					// timerValue is the seconds played, summed in LateUpdate.
					// Above 400 gives 500, above 200 up to 400 gives 1000, above 180 up to 200
					// gives 1500, and 180 or less gives 0.
					if (timerValue > 400) {
						timeBonus = 500;
					} else if (timerValue > 250) {
						timeBonus = 1000;
					} else if (timerValue > 200) {
						timeBonus = 1000;
					} else if (timerValue > 180) {
						timeBonus = 1500;
					}

					starText.text = collisionDetect.starBonus + "";
					rewardEarnedText.text = current_score + "";
					timeText.text = timeBonus + "";

					// Example: a sprite_obj_count of 2 gives current_score 3000. With starBonus
					// 200 and timerValue 190, timeBonus is 1500, so 4700 is shown and credited.
					int totalCashEarned = current_score + collisionDetect.starBonus + (int)timeBonus;
					cashEarnedText.text = totalCashEarned + "";

					RstarText.text = collisionDetect.starBonus+ "";
					RrewardEarnedText.text = current_score + "";
					RtimeText.text = timeBonus+ "";
					RcashEarnedText.text = totalCashEarned + "";

					// Keeps p_Cash from being credited twice in the same load.
					if (setOnce) {
						PlayerPrefs.SetInt ("p_Cash", (PlayerPrefs.GetInt ("p_Cash") + totalCashEarned));
						PlayerPrefs.Save ();
						setOnce = false;
					}
					// Invoke delays run on scaled time, so restoring normal speed lets the
					// 3-second NextBtnFtn call fire on time even after a segull level halved the
					// speed.
					Time.timeScale = 1;

					// Clearing this flag also stops the failure path from crediting stars or
					// scheduling a restart later in this load.
					if (onFailedCallOnce) {
						onFailedCallOnce = false;
						Invoke ("NextBtnFtn", 3.0f); // next level loads automatically

						if (PlayerPrefs.GetInt ("adfree") != 1) {
							showAdmob_Banner ();
						}
					}
				}
				// Sends the cleared level and the owned plane number.
				unityAnalyticsFtn();
			}
			// This sits outside the isCompleteOnce guard, so it repeats every frame while the
			// level stays complete. A levels value of N marks level N+1 unlocked and, when
			// plane_number is below that level's threshold, shows the recommended plane. A levels
			// value outside 1 to 9 changes nothing.
			if (PlayerPrefs.GetInt ("levels") == 1) {
				PlayerPrefs.SetString ("level2Unlocked", "true");
				PlayerPrefs.Save ();
			} else if (PlayerPrefs.GetInt ("levels") == 2) {
				PlayerPrefs.SetString ("level3Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<1) {
					planeRecommendationText.text = "Plane 2 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 2 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 3) {
				PlayerPrefs.SetString ("level4Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<1) {
					planeRecommendationText.text = "Plane 2 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 2 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 4) {
				PlayerPrefs.SetString ("level5Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<2) {
					planeRecommendationText.text = "Plane 3 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 3 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 5) {
				PlayerPrefs.SetString ("level6Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<2) {
					planeRecommendationText.text = "Plane 3 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 3 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 6) {
				PlayerPrefs.SetString ("level7Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<2) {
					planeRecommendationText.text = "Plane 3 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 3 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 7) {
				PlayerPrefs.SetString ("level8Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<3) {
					planeRecommendationText.text = "Plane 4 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 4 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 8) {
				PlayerPrefs.SetString ("level9Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<3) {
					planeRecommendationText.text = "Plane 4 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 4 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			} else if (PlayerPrefs.GetInt ("levels") == 9) {
				PlayerPrefs.SetString ("level10Unlocked", "true");
				PlayerPrefs.Save ();
				if (Store_Manager.plane_number<4) {
					planeRecommendationText.text = "Plane 5 is Recommended For Next Level!";
					planeRecommendationTextRight.text = "Plane 5 is Recommended For Next Level!";
					planeRecommendationText.gameObject.SetActive(true);
					planeRecommendationTextRight.gameObject.SetActive(true);
				}
			}
		}
		// Failure waits while reviveDlg is active, so a revive can head it off. After that it runs
		// once: it credits only starBonus to p_Cash and reloads the level after 3 seconds.
		if (isFailed && !isPause && !isComplete && isFailedOnce && !reviveDlg.activeSelf) {
			HeliController.instance.isNatureLines=false;
			isFailedOnce = false;
			PlaySound.instance.flySound_Pause();
			PlaySound.instance.PlayFailedSound ();
			gamePlay.SetActive (false);
			joyStick.SetActive (false);
			failedDialogue.SetActive (true);
			if (onFailedCallOnce) {
				PlayerPrefs.SetInt ("p_Cash", (PlayerPrefs.GetInt ("p_Cash") + collisionDetect.starBonus));
				PlayerPrefs.Save ();
				onFailedCallOnce = false;
				Invoke ("onRestartClick", 3.0f);

				if (PlayerPrefs.GetInt ("adfree") != 1) {

					showAdmob_Banner ();
				}
				unityAnalyticsLevelFailedFtn ();
			}
		}
	}	

	void unityAnalyticsFtn(){
		parameters.Add ("CurrentLevel", PlayerPrefs.GetInt ("levels"));
		parameters.Add ("OwnedPlaneNo", Store_Manager.plane_number);
		Analytics.CustomEvent ("levelsCleared", parameters);
	}
	void unityAnalyticsLevelFailedFtn(){
		parameters.Add ("CurrentLevel", PlayerPrefs.GetInt ("levels"));
		Analytics.CustomEvent ("FailedLevel", parameters);
	}
	/// <summary>
	/// Stops time; the scene stays frozen until a button handler sets timeScale back to 1.
	/// </summary>
	public void moveToBoat(){
		level5handler.instance.missionCompleteImg.SetActive (false);
		level5handler.instance.rescueBoatText.SetActive (true);
		Time.timeScale = 0;
	}
	void mission_complete_Welldone ()
	{
		PlaySound.instance.PlayWelldoneSound ();
	}
	void mission_complete_Reward ()
	{
		PlaySound.instance.PlayStarSound ();
	}
	/// <summary>
	/// Plays the pass-through sound once per load, when the player first comes within 70 units of
	/// squareCheckPoint. The check is skipped while squareCheckPoint is unassigned or destroyed.
	/// </summary>
	void countScore ()
	{
		if (squareCheckPoint) {
			float dist = Vector3.Distance (player.transform.position, squareCheckPoint.transform.position);
			if (dist < 70 && isSquare_Sound) {
				isSquare_Sound = false;
				PlaySound.instance.PlayPassThroughSound ();
			}
		}} 
	/// <summary>
	/// Only the pausing direction has effects here; restoring time and the HUD is onResumeClick's
	/// job.
	/// </summary>
	public void onPauseClick ()
	{
		isPause = !isPause;
		if (isPause) {
			button_click_sound ();
			PlaySound.instance.flySound_Pause();
			Time.timeScale = 0;
			pauseDialogue.SetActive (true);
			gamePlay.SetActive (false);
			completeDialogue.SetActive (false);
			failedDialogue.SetActive (false);
			joyStick.SetActive (false);
			popUpAd ();
			showAdmob_Banner ();
		
		}
	}
	/// <summary>
	/// Does the same as the Escape unpause in Update: restarts time and sounds, replays game_play
	/// and brings back the HUD.
	/// </summary>
	public void onResumeClick ()
	{
		Time.timeScale = 1;
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		isPause = false;
		button_click_sound ();
		pauseDialogue.SetActive (false);
		play_anim.Play ("game_play", PlayMode.StopSameLayer);
		gamePlay.SetActive (true);
		completeDialogue.SetActive (false);
		failedDialogue.SetActive (false);
		joyStick.SetActive (true);
		HideAdmobBanner ();
	}
	/// <summary>
	/// Loads the next scene by build index rather than through the levels pref as NextBtnFtn does.
	/// </summary>
	public void Continue ()
	{
		Time.timeScale = 1;
		isPause = false;
		button_click_sound ();
		isLevel_Continue = true;
		loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel + 1);
		HideAdmobBanner ();
		AdsManager.Instance.hideSmartBanner ();
	
	}
	/// <summary>
	/// Advances the levels pref by one and loads the scene the new level uses. A stored 1 or 2
	/// loads Level2 new, 3 loads Level1 new, 4 loads Level1, 5 or 6 loads Level2 new, 7 or 8 loads
	/// Level1 new, and 9 loads Menu. Any other value loads nothing, though the banners are still
	/// hidden.
	/// </summary>
	public void NextBtnFtn ()
	{
		Time.timeScale = 1;
		isPause = false;
		button_click_sound ();
		isLevel_Continue = true;
		if (PlayerPrefs.GetInt ("levels") == 1) {
			PlayerPrefs.SetInt ("levels", 2);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level2 new");
		} else if (PlayerPrefs.GetInt ("levels") == 2) {
			PlayerPrefs.SetInt ("levels", 3);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level2 new");
		} else if (PlayerPrefs.GetInt ("levels") == 3) {
			PlayerPrefs.SetInt ("levels", 4);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level1 new");
		}else if (PlayerPrefs.GetInt ("levels") == 4) {
			PlayerPrefs.SetInt ("levels", 5);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level1");
		}else if (PlayerPrefs.GetInt ("levels") == 5) {
			PlayerPrefs.SetInt ("levels", 6);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level2 new");
		}else if (PlayerPrefs.GetInt ("levels") == 6) {
			PlayerPrefs.SetInt ("levels", 7);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level2 new");
		}else if (PlayerPrefs.GetInt ("levels") == 7) {
			PlayerPrefs.SetInt ("levels", 8);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level1 new");
		}else if (PlayerPrefs.GetInt ("levels") == 8) {
			PlayerPrefs.SetInt ("levels", 9);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Level1 new");
		}else if (PlayerPrefs.GetInt ("levels") == 9) {
			PlayerPrefs.SetInt ("levels", 10);
			PlayerPrefs.Save ();
			Application.LoadLevel ("Menu");
		}
		HideAdmobBanner ();
		AdsManager.Instance.hideSmartBanner ();
	}
	public void onMenuClick ()
	{
		Time.timeScale = 1;
		button_click_sound ();
		Alert.SetActive (false);
		isLevel_Continue = true;
		loading.SetActive (true);
	
		Application.LoadLevel ("Menu");
		HideAdmobBanner ();
		AdsManager.Instance.hideSmartBanner ();
	
	}
	/// <summary>
	/// Works like Continue, but also sets the static nextLevel flag and hides Alert.
	/// </summary>
	public void onNextClick ()
	{
		Time.timeScale = 1;
		button_click_sound ();
		nextLevel = true;
		isLevel_Continue = true;
		Alert.SetActive (false);
		loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel + 1);
		HideAdmobBanner ();
		AdsManager.Instance.hideSmartBanner ();
	}
	/// <summary>
	/// Reloads the current scene; Start then spends another health slot.
	/// </summary>
	public void onRestartClick ()
	{
		Time.timeScale = 1;
		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive (false);
		loading.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);
		button_click_sound ();
		HideAdmobBanner ();	
		AdsManager.Instance.hideSmartBanner ();
	}
	public void fbShare ()
	{
		Application.OpenURL ("");
	}
	void button_click_sound ()
	{
		PlaySound.instance.PlayButtonSound ();
	}
}

/*
 * Sets up the chosen aircraft for a level and runs its HUD countdown. OnEnable reads
 * Store_Manager.plane_number, turns on the matching player and canvas, and in timed mode the score
 * panel, then picks that plane's camera set and text fields. It also publishes itself and the
 * wheel arrays through statics, so instance and the static wheel methods work only after it has
 * run. Start and FixedUpdate set HeliController's take-off flag from the level index and from
 * speed and height, and Update drives the mission timer, which marks the game failed when it runs
 * out.
 */
using UnityEngine;
using UnityEngine.UI;

public class plane_activator : MonoBehaviour {
	/// <summary>
	/// When true, a score panel is enabled and Update runs the countdown; when false, Update
	/// disables the score texts.
	/// </summary>
	public bool isTime_Based;
	public GameObject[] players;
	public GameObject[] conves;
    public GameObject[] Score;
	public GameObject[] front_wheels;
	public GameObject[] left_wheels;
	public GameObject[] right_wheels;
	/// <summary>
	/// OnEnable copies front_wheels, left_wheels and right_wheels here for the static hide and show
	/// methods, which index entries 0 to 5.
	/// </summary>
	public static GameObject[] ft_wheels;
	public static GameObject[] lt_wheels;
	public static GameObject[] rt_wheels;
	/// <summary>
	/// Set to the most recently enabled component in OnEnable.
	/// </summary>
	public static plane_activator instance;
	public bool isCam_switch;
	/// <summary>
	/// Position in plane_cams of the active camera; it starts at 0, so the first switch selects
	/// entry 1.
	/// </summary>
	private int index;
	public GameObject[] player1_cam;
	public GameObject[] player2_cam;
	public GameObject[] player3_cam;
	public GameObject[] player4_cam;
	public GameObject[] player5_cam;
	public GameObject[] player6_cam;
	private GameObject[] plane_cams;
	/// <summary>
	/// Which Score panel the timer writes to; it stays 0 unless timed mode picks panel 3 or 4.
	/// </summary>
	private int score_Index;
    public Text score_Text;
    public Text score_TextChild;
	public GameObject environment_Enable;
	/// <summary>
	/// Remaining time in real seconds, counted down once startTimer is set.
	/// </summary>
	public float missionTime = 60;
	private int secs;
	private int mins;
	private string timeLeft;
	/// <summary>
	/// Starts false; Start turns it on when the saved levels value is 5.
	/// </summary>
	public bool startTimer;

	/// <summary>
	/// Plane numbers 0 to 2 share slot 0, and 5 and 6 share slot 4. A value outside 0 to 6 leaves
	/// plane_cams unset and score_Index at 0.
	/// </summary>
	void OnEnable () {
		instance = this;
		ft_wheels = front_wheels; lt_wheels = left_wheels; rt_wheels = right_wheels;
		environment_Enable.SetActive (true);
		// Each case activates one player and canvas and chooses a camera set, plus a score panel
		// in timed mode.
		switch (Store_Manager.plane_number) {
		case 0:
			players [0].SetActive (true);
			players [1].SetActive (false);
			conves [0].SetActive (true);
			plane_cams = player1_cam;
		if (isTime_Based) {
			Score [0].SetActive (true);
			score_Index = 0;
		}
			break;
		case 1:
			players [0].SetActive (true);
			players [1].SetActive (false);
			conves [0].SetActive (true);
			plane_cams = player1_cam;
		if (isTime_Based) {
			Score [0].SetActive (true);
			score_Index = 0;
		}
			break;
		case 2:
			players [0].SetActive (true);
			players [1].SetActive (false);
			conves [0].SetActive (true);
			plane_cams = player1_cam;
		if (isTime_Based) {
			Score [0].SetActive (true);
			score_Index = 0;
		}
			break;
		case 3:
			players [0].SetActive (false);
			players [1].SetActive (false);
			players [2].SetActive (false);
			players [3].SetActive (true);
			conves [3].SetActive (true);
			plane_cams = player4_cam;
		if (isTime_Based) {
			Score [3].SetActive (true);
			score_Index = 3;
		}
			break;
		case 4:
			players [0].SetActive (false);
			players [1].SetActive (false);
			players [2].SetActive (false);
			players [3].SetActive (false);
			players [4].SetActive (true);
			conves [4].SetActive (true);
			plane_cams = player5_cam;
		if (isTime_Based) {
			Score [4].SetActive (true);
			score_Index = 4;
		}
			break;
		case 5:
			players [0].SetActive (false);
			players [1].SetActive (false);
			players [2].SetActive (false);
			players [3].SetActive (false);
			players [4].SetActive (true);
			conves [4].SetActive (true);
			plane_cams = player5_cam;
		if (isTime_Based) {
			Score [4].SetActive (true);
			score_Index = 4;
		}
			break;
		case 6:
			players [0].SetActive (false);
			players [1].SetActive (false);
			players [2].SetActive (false);
			players [3].SetActive (false);
			players [4].SetActive (true);
			conves [4].SetActive (true);
			plane_cams = player5_cam;
		if (isTime_Based) {
			Score [4].SetActive (true);
			score_Index = 4;
		}
			break;
	
		}
		if (isTime_Based){
			// These lookups depend on the panel's child layout: child 1 holds the main text, and
			// child 1 of child 3 holds the second copy.
			score_Text = Score[score_Index].transform.GetChild(1).GetComponent<Text>();
			score_TextChild = Score[score_Index].transform.GetChild(3).GetChild(1).GetComponent<Text>();
		}
		score_TextChild = Score[score_Index].transform.GetChild(3).GetChild(1).GetComponent<Text>();
	}
	// Use this for initialization
	void Start () {
		// Levels 0 to 4 start with isTakeOff true and levels 5 and 6 start with it false; any
		// higher index leaves the flag as it was.
		if (Application.loadedLevel <= 4) {
			HeliController.instance.isTakeOff = true;
		}else if(Application.loadedLevel == 5 || Application.loadedLevel == 6){
			HeliController.instance.isTakeOff=false;
		}
		if (PlayerPrefs.GetInt ("levels") == 5) {
			startTimer = true;
		}
	
	}
	/// <summary>
	/// Moves to the next camera in plane_cams, wrapping to 0 after the last, and turns the rest off.
	/// With 3 cameras the index runs 1, 2, 0. Does nothing unless isCam_switch is set.
	/// </summary>
	public void switching_Cam(){
		if (isCam_switch) {
			if(index < plane_cams.Length - 1){
				index = index + 1;
			}else{
				index = 0;
			}
			plane_cams[index].SetActive(true);
			// Every entry other than the chosen camera is switched off, so exactly the selected
			// one ends up active.
			foreach(GameObject g in plane_cams){
				if(g != plane_cams[index]){
					g.SetActive(false);
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if (isTime_Based) {
			time_Calculation ();
		} else {
            if (score_Text != null)
            {
                // Hides the countdown texts every frame when the level is not timed.
                score_Text.enabled = false;
                score_TextChild.enabled = false;
            }
		}
	}
	void FixedUpdate () {
		// Turns isTakeOff on once speed exceeds 0.3 and height exceeds 5 units; this method never
		// clears it.
		if (HeliController.instance.speed > 0.3) {
			if (HeliController.instance.transform.position.y > 5f) {
				HeliController.instance.isTakeOff = true;
			}
		}
	}
	void time_Calculation(){
		if (startTimer) {
			// Counting pauses while timeScale is 0 or 0.002.
			if (missionTime >= 0 && Time.timeScale != 0 && Time.timeScale != 0.002f) {
				// Time.deltaTime is scaled by timeScale, so dividing restores real seconds: at
				// timeScale 0.5, a frame with deltaTime 0.01 subtracts 0.02.
				missionTime -= Time.deltaTime / Time.timeScale;
				Score [score_Index].GetComponent<Text> ().enabled = true;
				// Truncates to whole seconds: 75.6 gives mins 1 and secs 15, shown as "01 : 15
				// Sec".
				secs = ((int)missionTime) % 60;
				mins = ((int)missionTime) / 60;
				timeLeft = string.Format ("{0:00} : {1:00}", mins, secs);
				score_Text.text = timeLeft + " Sec";
				score_TextChild.text = timeLeft + " Sec";
				// Below 10 seconds the text turns red, otherwise black.
				if (missionTime < 10) {
					score_Text.color = Color.red;
					score_TextChild.color = Color.red;
				} else {
					score_Text.color = Color.black;
					score_TextChild.color = Color.black;
				}
			} else {
				// Once time is up, failure is flagged only while play runs normally: not complete,
				// failed or paused, with timeScale exactly 1. Until then the check repeats on each
				// frame.
				if (!Game_Manager.isComplete && !Game_Manager.isFailed && !Game_Manager.isPause && Time.timeScale == 1) {
					Game_Manager.isFailed = true;
				}
			}
		}
	}
	/// <summary>
	/// Uses wheel index 0 for planes 0 to 2, index 3 for plane 3, index 4 for plane 4 and index 5
	/// for planes 5 and 6; any other plane number does nothing. The static arrays must already be
	/// filled by OnEnable.
	/// </summary>
	public static void hide_wheels_from_camera(){
		switch (Store_Manager.plane_number) {
		case 0:
			ft_wheels [0].SetActive (false);
			rt_wheels [0].SetActive (false);
			lt_wheels [0].SetActive (false);
			break;
		case 1:
			ft_wheels [0].SetActive (false);
			rt_wheels [0].SetActive (false);
			lt_wheels [0].SetActive (false);
			break;
		case 2:
			ft_wheels [0].SetActive (false);
			rt_wheels [0].SetActive (false);
			lt_wheels [0].SetActive (false);
			break;
		case 3:
			ft_wheels [3].SetActive (false);
			rt_wheels [3].SetActive (false);
			lt_wheels [3].SetActive (false);
			break;
		case 4:
			ft_wheels [4].SetActive (false);
			rt_wheels [4].SetActive (false);
			lt_wheels [4].SetActive (false);
			break;
		case 5:
			ft_wheels [5].SetActive (false);
			rt_wheels [5].SetActive (false);
			lt_wheels [5].SetActive (false);
			break;
		case 6:
			ft_wheels [5].SetActive (false);
			rt_wheels [5].SetActive (false);
			lt_wheels [5].SetActive (false);
			break;
		}
	}
	/// <summary>
	/// Undoes hide_wheels_from_camera using the same mapping from plane number to wheel index.
	/// </summary>
	public  static void show_wheels_to_camera(){
		switch (Store_Manager.plane_number) {
		case 0:
			ft_wheels [0].SetActive (true);
			rt_wheels [0].SetActive (true);
			lt_wheels [0].SetActive (true);
			break;
		case 1:
			ft_wheels [0].SetActive (true);
			rt_wheels [0].SetActive (true);
			lt_wheels [0].SetActive (true);
			break;
		case 2:
			ft_wheels [0].SetActive (true);
			rt_wheels [0].SetActive (true);
			lt_wheels [0].SetActive (true);
			break;
		case 3:
			ft_wheels [3].SetActive (true);
			rt_wheels [3].SetActive (true);
			lt_wheels [3].SetActive (true);
			break;
		case 4:
			ft_wheels [4].SetActive (true);
			rt_wheels [4].SetActive (true);
			lt_wheels [4].SetActive (true);
			break;
		case 5:
			ft_wheels [5].SetActive (true);
			rt_wheels [5].SetActive (true);
			lt_wheels [5].SetActive (true);
			break;
		case 6:
			ft_wheels [5].SetActive (true);
			rt_wheels [5].SetActive (true);
			lt_wheels [5].SetActive (true);
			break;
		}
	}
}

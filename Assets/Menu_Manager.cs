using UnityEngine;

/// <summary>
/// The Menu scene's buttons. isPlay tells Store_Manager that the store was opened to choose a
/// plane to play with.
/// </summary>
public class Menu_Manager : MonoBehaviour {
	public static bool isPlay;
	public GameObject loading;

	public void playBtnFtn () {
		isPlay = true;
		open_store ();
	}
	public void storeBtnFtn () {
		isPlay = false;
		open_store ();
	}
	void open_store () {
		Store_Manager.instance.store_dialogue.SetActive (true);
		Store_Manager.instance.plane_price_refresh ();
	}
	/// <summary>
	/// Level 1 is always open, level N once "levelNUnlocked" is "true". Loads the scene that
	/// Game_Manager.NextBtnFtn loads for that level.
	/// </summary>
	public void levelBtnFtn (int level_no) {
		if (level_no == 1 || PlayerPrefs.GetString ("level" + level_no + "Unlocked") == "true") {
			PlayerPrefs.SetInt ("levels", level_no);
			PlayerPrefs.Save ();
			loading.SetActive (true);
			if (level_no == 5) {
				Application.LoadLevel ("Level1");
			} else if (level_no == 2 || level_no == 3 || level_no == 6 || level_no == 7 || level_no == 10) {
				Application.LoadLevel ("Level2 new");
			} else {
				Application.LoadLevel ("Level1 new");
			}
		}
	}
}

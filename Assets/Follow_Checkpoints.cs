using UnityEngine;

/// <summary>
/// The level's checkpoints in order, the first at 0. Stars count this_number from 1, so
/// checkpoints[n] is the one after star n.
/// </summary>
public class Follow_Checkpoints : MonoBehaviour {
	public static Follow_Checkpoints Chk_instance;
	public GameObject[] checkpoints;

	void Awake () {
		Chk_instance = this;
	}
	public void activate_checkpoint (int n) {
		if (n < checkpoints.Length) {
			checkpoints [n].SetActive (true);
		}
	}
}

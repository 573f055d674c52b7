/*
 * Trigger that starts the player helicopter's landing sequence and turns off an optional fire
 * object.
 */
using UnityEngine;

public class levelClearScript : MonoBehaviour {

	public HeliController hcScript;
	public GameObject fire;

	void Awake () {
		// hcScript is looked up five seconds in, so a trigger before then needs it set in the
		// Inspector.
		Invoke ("findPlayer",5f);
	}
	void findPlayer(){
		hcScript = Game_Manager.instance.player.GetComponent<HeliController>();

	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			hcScript.leadToLandingCode ();
			if(fire != null){
				fire.SetActive(false);
			}
		}
	}
}

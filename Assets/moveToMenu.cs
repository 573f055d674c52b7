using UnityEngine;

public class moveToMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Loads the Menu scene four seconds after this object starts.
		Invoke("load_level",4);
	}
	void load_level(){
		Application.LoadLevel("Menu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

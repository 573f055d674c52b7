using UnityEngine;

public class parachuteScrip : MonoBehaviour {
	public Animation it;
	// Use this for initialization
	void Start () {
		Invoke ("open",0.5f);
	}
	void open(){
		it.Play();
	}
	// Update is called once per frame
	void Update () {
		// Drops 0.05 units per frame, so fall speed follows frame rate.
		transform.position -= new Vector3(0,0.05f,0);
	}
}

using UnityEngine;

public class selfrotate : MonoBehaviour {
	void LateUpdate () {
		// Spins 30 degrees per second about local z, independent of frame rate.
		transform.Rotate(0,0,30*Time.deltaTime);

	}
}

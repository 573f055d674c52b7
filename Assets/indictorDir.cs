/*
 * Rotates this indicator about Z every frame, based on where the player is relative to each
 * target's facing.
 */
using UnityEngine;

public class indictorDir : MonoBehaviour {

	public Transform[] targets;
	public GameObject player_obj;

	private Vector3 playerPos;
	private float angleVal;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		playerPos = player_obj.transform.position;
		foreach(Transform target in targets){
			// Vector3.Angle runs from 0 to 180, so the roll runs from -90 to 90. Each pass
			// overwrites the rotation, so the last target in the array sets it.
			angleVal = Vector3.Angle(target.position - playerPos, target.forward);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,angleVal-90);
		}
	}
}

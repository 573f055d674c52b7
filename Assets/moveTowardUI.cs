/*
 * Eases this object's local position toward the target's each frame while the static moveToward
 * flag is true.
 */
using UnityEngine;

public class moveTowardUI : MonoBehaviour {

	public Transform target;
	public static bool moveToward;

	void Start () {

		moveToward = true;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(moveToward){
		transform.localPosition = Vector3.Lerp(transform.localPosition,target.localPosition,5*Time.deltaTime);
		}
	
	}
}

using UnityEngine;

public class staring_rotation : MonoBehaviour {
	public Aircraft_Handle aH;
	private Vector3 str;
	private Vector3 stp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Each call rolls by minus Aircraft_Handle.position.x degrees and moves along local z by its
	/// y.
	/// </summary>
	void staring_movement(){
		transform.Rotate (0, 0, -Aircraft_Handle.position.x);
		transform.Translate (0, 0, (Aircraft_Handle.position.y));
	}
}

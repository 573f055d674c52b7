using UnityEngine;

public class planeAI : MonoBehaviour {
	public static bool crossedfinishLine ;
	// Use this for initialization
	void Start () {
		crossedfinishLine =false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Sets the shared static flag on touching an object tagged racePlaneLast; Start clears it.
	/// </summary>
	void OnCollisionEnter(Collision colli){
		if (colli.gameObject.tag == "racePlaneLast") {
			crossedfinishLine=true;
			print("last plane");
		}
	}

}

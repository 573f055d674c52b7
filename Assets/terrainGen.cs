using UnityEngine;

public class terrainGen : MonoBehaviour {
	public GameObject terr;
	// Use this for initialization
	void Start () {
	
	}

	public void gener () {
		GameObject ppt=Instantiate(terr,Vector3.zero,Quaternion.identity )as GameObject;
		// Position and rotation are reset after parenting, so the copy sits at this object's local
		// origin.
		ppt.transform.parent=this.transform;
		ppt.transform.localPosition=Vector3.zero;
		ppt.transform.localEulerAngles=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class terrainGen : MonoBehaviour {
	public GameObject terr;
	// Use this for initialization
	void Start () {
	
	}

	public void gener () {
		GameObject copy=Instantiate(terr,Vector3.zero,Quaternion.identity )as GameObject;
		// Position and rotation are reset after parenting, so the copy sits at this object's local
		// origin.
		copy.transform.parent=this.transform;
		copy.transform.localPosition=Vector3.zero;
		copy.transform.localEulerAngles=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

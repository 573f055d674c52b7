using UnityEngine;

public class enablePlane : MonoBehaviour
{
	public Store_Manager scr ;

	/// <summary>
	/// scr must be assigned before this object becomes active, including at scene load.
	/// </summary>
	void OnEnable(){
		scr.checkPlane();
	}
	void OnDisable(){
		scr.menuPlane ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}

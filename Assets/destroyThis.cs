/*
 * Destroys its own game object six seconds after it starts.
 */
using UnityEngine;

public class destroyThis : MonoBehaviour
{

	void Start ()
	{
		Invoke("destroyMe", 6f);
	}

	void Update ()
	{
	
	}


	void destroyMe(){
		Destroy(this.gameObject);
	}
}

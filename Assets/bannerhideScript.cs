using UnityEngine;

/// <summary>
/// Has no behaviour; Unity creates components itself, so the constructor adds nothing.
/// </summary>
public class bannerhideScript : MonoBehaviour
{
	public bannerhideScript()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	}
}

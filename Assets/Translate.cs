using UnityEngine;
public class Translate : MonoBehaviour
{

	public float RotationSpeedX;
	public float RotationSpeedY;
	public float RotationSpeedZ;
	public float TranslationSpeedX;
	public float TranslationSpeedY;
	public float TranslationSpeedZ;
	
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// These values are per frame, not per second. A value of 1 at 60 fps gives 60 degrees per
		// second.
		transform.Rotate(RotationSpeedX, RotationSpeedY, RotationSpeedZ);
		// Moves along local axes, so it follows the rotation above.
		transform.Translate(TranslationSpeedX, TranslationSpeedY, TranslationSpeedZ);
	}
}

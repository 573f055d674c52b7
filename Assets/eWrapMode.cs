using UnityEngine;

/// <summary>
/// Wrap Mode : What to do when the curve comes to an end ?
/// </summary>
public enum eWrapMode
{
	/// <summary>
	/// ONCE is 0, so it is the default for an unset field.
	/// </summary>
	ONCE,		// when the curve comes to an end, continue it constantly in a straight line
	LOOP,		// when the curve comes to an end, go back to the beginning
}

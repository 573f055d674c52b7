using UnityEngine;

/// <summary>
/// Orientation mode : How does the object turn along the spline ?
/// </summary>
public enum eOrientationMode
{
	/// <summary>
	/// Reordering members changes their numbers and any values saved by number.
	/// </summary>
	NODE,		// Use SplineNode vector3 property and TRS
	TANGENT,	// Tangent to the spline node direction
}

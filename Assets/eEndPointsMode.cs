using UnityEngine;

/// <summary>
/// What to do with the end spline node?
/// </summary>
public enum eEndPointsMode
{
	AUTO,			// Automatically create a zero length handle that match the other handles angle
	/// <summary>
	/// Welding both end nodes makes the spline a closed loop.
	/// </summary>
	AUTOCLOSED,		// Automatically create a zero length handle, and weld the two end spline nodes
	EXPLICIT		// Explicit : End spline node handle are set manually
}

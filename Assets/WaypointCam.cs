using UnityEngine;

/// <summary>
/// Waypoints are static and shared by every instance, so the last one to fill them wins.
/// </summary>
public class WaypointCam : MonoBehaviour
{
	//List of of the checkpoint for the camera to follow
	public static Transform[] waypoints;
	//Color of the guideline and the waypoints
	public Color WaypointsColor = new Color(1.0f, 0, 0, 1.0f);
	//Turn off when guideline isn't required to see in Editor
	public bool draw = true;

	/// <summary>
	/// GetComponentsInChildren includes this object's own Transform as well as its active children.
	/// </summary>
	void Awake()
	{
		//Find all waypoints created in the Editor (Child Objects)
		waypoints = gameObject.GetComponentsInChildren<Transform> () ;
	}

	// Draw the waypoints in the scene
	void OnDrawGizmos()
	{
		// Also refills the static array while in the editor.
		if (draw)
		{
			//Find all waypoints created in the Editor (Child Objects)
			waypoints = gameObject.GetComponentsInChildren<Transform> () ;
			
			foreach (Transform waypoint in waypoints)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(waypoint.position, 1.0f);
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(waypoint.position, 6.0f);
			}
		}
	}
}

using UnityEngine;

public class FlyCam : MonoBehaviour
{

	//Speed of the camera when it's looking at the next waypoint
	public float rotateSpeed = 1.0f;
	//Speed of the camera when it's travelling around the track
	public float moveSpeed = 10.0f;
	//Magnitude value when the distance between the camera and the target is closed enough to go to the next waypoint
	public float magnitudeMax = 10f;

	/// <summary>
	/// Index into WaypointCam.waypoints; it wraps back to 0 after the last entry.
	/// </summary>
	private int currentWaypoint = 0;

	void Update()
	{
		if (WaypointCam.waypoints.Length == 0)
		{
			return;
		}
		Vector3 relativePos = this.transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);

		//Move the next waypoint where the camera is going to


		Vector3 goPos = WaypointCam.waypoints[currentWaypoint].position;


		//Rotate the camera slowly to look at the next waypoint with a delay from the rotateSpeed variable
		Quaternion rotate = Quaternion.LookRotation(goPos - this.transform.position);
		// Eases rather than turning at a fixed rate: at 60 fps with rotateSpeed 1, each frame
		// closes about 1.7% of the remaining angle.
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotate, Time.deltaTime * rotateSpeed);

		//Calculate where the camera is heading
		Vector3 forwardPosition = transform.TransformDirection(Vector3.forward);
		// The camera never stops moving forward. It reaches a waypoint only by turning toward it,
		// so a low rotateSpeed with a high moveSpeed can circle past one.
		transform.position += forwardPosition * moveSpeed * Time.deltaTime;


		// Local-space distance, which equals world distance only while this object's scale is 1.
		if (relativePos.magnitude < magnitudeMax)
		{
			currentWaypoint++;
			if (currentWaypoint >= WaypointCam.waypoints.Length)
			{
				currentWaypoint = 0;
			}
		}
	}

}

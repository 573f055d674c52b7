// Stand-in for the waypoint-path mover asset: after StartMove it moves its object to each waypoint
// in turn at its speed, currentPoint counting the waypoints reached.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public static hoMove instance;
	public Transform[] waypoints;
	public float speed = 10;
	public int currentPoint;
	bool moving;

	void Awake () { if (!instance) instance = this; }
	public void StartMove () { moving = true; }
	public void ChangeSpeed (float value) { speed = value; }

	void Update ()
	{
		if (!moving || currentPoint >= waypoints.Length) return;
		Vector3 target = waypoints[currentPoint].position;
		Vector3 next = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		transform.position = next;
		if (next.Equals (target)) currentPoint++;
	}
}

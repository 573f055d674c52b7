using UnityEngine;

/// <summary>
/// The on-screen joystick: position is the drag of the touch from where it began, over radius,
/// each axis in -1..1, and zero with no touch or while this script is disabled.
/// </summary>
public class Aircraft_Handle : MonoBehaviour {
	public static Vector2 position;
	public float radius = 100;
	private Vector2 start;

	void Update () {
		position = Vector2.zero;
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				start = touch.position;
			} else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				position = (touch.position - start) / radius;
				position.x = Mathf.Clamp (position.x, -1, 1);
				position.y = Mathf.Clamp (position.y, -1, 1);
			}
		}
	}
	void OnDisable () {
		position = Vector2.zero;
	}
}

using UnityEngine;

/// <summary>
/// Sits on each plane. starBonus is 100 for each star (a destroy_this that is not a cylinder) the
/// plane touches in this level.
/// </summary>
public class collisionDetect : MonoBehaviour {
	public static int starBonus;

	void Start () {
		starBonus = 0;
	}
	void OnTriggerEnter (Collider col) {
		destroy_this star = col.GetComponent<destroy_this> ();
		if (star != null && !star.cylinder) {
			starBonus += 100;
		}
	}
}

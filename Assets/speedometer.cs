using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws a dial and needle with the legacy GUI and shows the speed reading as text.
/// </summary>
public class speedometer : MonoBehaviour {
	public double mph,kph;
	public float displayV;
	private Text speed;
	
	public Texture2D dialTex,needleTex;
	// position in degrees of the "0" and the "200"
	public float topSpeed, stopAngle,topSpeedAngle;
	public float speedMov;
	public GameObject speedText;
	private Text spText;
	void Start () {
		mph = 0;
		kph = 0;
		
		spText = speedText.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// converting unity's meters/sec to miles/hr and kilometres/hr
		mph = GetComponent<Rigidbody>().velocity.magnitude * 2.237;
		kph = GetComponent<Rigidbody>().velocity.magnitude * 3.6;
		// speedMov ends up as kph * 20, and that is the value compared against topSpeed.
		displayV= (float)kph * 10;
		// "0.000" always shows three decimal places.
		spText.text = displayV.ToString("0.000");
		speedMov = displayV * 2;
	}
	void OnGUI ()
	{	
		
		// drawing the speedometer
		GUI.DrawTexture (new Rect (Screen.width * 0.45f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.15f), dialTex);
		
		// pivot point for the needle.
		Vector2 rotationPoint = new Vector2 (Screen.width * 0.45f + Screen.width * 0.15f / 2, Screen.height * 0.75f + Screen.width * 0.15f / 2);
		// Mathf.Lerp clamps z to 0..1, so any speedMov above topSpeed pins the needle at
		// topSpeedAngle. For example, topSpeed 200 and speedMov 100 put it halfway.
		float z = speedMov/topSpeed;
		float angleVal = Mathf.Lerp(stopAngle, topSpeedAngle,z);
		// locating the needle
		GUIUtility.RotateAroundPivot (angleVal, rotationPoint);
		
		// drawing the needle
		GUI.DrawTexture (new Rect (rotationPoint.x, rotationPoint.y - needleTex.height/2, Screen.width * 0.06f, needleTex.height * 0.5f), needleTex);
		}
}

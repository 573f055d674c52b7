using UnityEngine;

/// <summary>
/// Holds three public floats and a private vector; Start and Update do nothing.
/// </summary>
public class lockRot : MonoBehaviour {
	public float av;
	public float bv;
	public float cv;
	private Vector3 rotn ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Chooses which aircraft model appears at scene start from Store_Manager.plane_number and sets the
 * matching speed boost on the HeliController. 0 shows plane1 and leaves the boost unset, 1 shows
 * plane6New with boost 2, and 2 shows plane7New with 2.7; any other value changes nothing.
 */
using UnityEngine;

public class newPlaneManager : MonoBehaviour {
	
	public MeshRenderer[] plane2 ;
	public MeshRenderer[] plane6;
	public GameObject plane1;
	public GameObject plane6New;
	public GameObject plane7New;
	public  HeliController script;
	// Use this for initialization
	void Start () {
		switch (Store_Manager.plane_number) {
		case 0:
			
			plane1.SetActive(true);
			plane6New.SetActive(false);
			plane7New.SetActive(false);
			break;
		case 1:
			
			
			plane1.SetActive(false);
			plane6New.SetActive(true);
			plane7New.SetActive(false);
			script.speedBoost=2;
			break;
		case 2:
			
			plane1.SetActive(false);
			plane6New.SetActive(false);
			plane7New.SetActive(true);
			script.speedBoost=2.7f;
			break;
		}
	}
	

}

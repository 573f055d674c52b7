/*
 * Computes the player's race position each frame as 1 plus the number of racePlanes whose z is
 * below the player's. The player is found by tag 1 s after Start, and until then the position
 * stays 1. For example, planes at z 10, 20 and 40 with the player at 30 give position 3.
 */
using UnityEngine;

public class planePos : MonoBehaviour {
	public Transform[] racePlanes;
	public Transform player;
	public int PlayerPoisition;

	// Use this for initialization
	void Start () {
		Invoke("setPlayerFtn",1);
	}
	void setPlayerFtn(){
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		PositionManageFtn();
	}
	void PositionManageFtn(){
		PlayerPoisition = 1;
		if(player != null){
			foreach (Transform t in racePlanes) {
				if(t.position.z < player.position.z){
					PlayerPoisition = PlayerPoisition +1;
				}
			}
		}
		
	}
}

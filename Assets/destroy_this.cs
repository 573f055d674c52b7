/*
 * Collects a pickup the first time a Player-tagged collider enters: bumps the count, plays a sound
 * and destroys it 0.1 seconds later. Cylinders hide and reveal the next one, while other pickups
 * activate their numbered checkpoint and turn green.
 */
using UnityEngine;
public class destroy_this : MonoBehaviour
{

	public int this_number ;
	public bool cylinder;
	public GameObject nextCyl;
    public bool first;
	public GameObject text;



	private bool play_once = true;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player" && play_once) 
		{
			play_once = false;
			// The short delay lets the rest of this handler finish before the object is destroyed.
			Invoke("destroy_this_obj" , 0.1f) ;
            if (first)
            {
                text.SetActive(false);
                PlayerPrefs.SetInt("Demo", 10);
                PlayerPrefs.Save();
            }
            Game_Manager.sprite_obj_count++;

            GetComponent<BoxCollider>().enabled = false ;


			if(cylinder){
				gameObject.SetActive (false);

				if(nextCyl != null ){
					nextCyl.SetActive (true);
				}
			}
			else{
				Follow_Checkpoints.Chk_instance.activate_checkpoint (this_number);

			SpriteRenderer rend = gameObject.GetComponent<SpriteRenderer>();

				rend.material.SetColor("_Color" , Color.green) ;		//to set the color of the star true

			}

			PlaySound.instance.PlayCollectSound();

		}

	}

	void destroy_this_obj(){
		play_once = true;
		Destroy (gameObject);
	}



}

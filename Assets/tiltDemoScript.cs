/*
 * Shows tutorial prompts for the first level, driven by the saved Demo step in PlayerPrefs. Start
 * forces Controls to 0 and then keeps the component running only when levels is 1. Within that
 * case, a Demo value other than 1 deactivates the whole object, while other levels only disable
 * this script. Update first picks the prompt text for the current step, then shows the pull-up
 * hint for step 1 and the sideways hints for step 4, looping a hand animation whenever game_play
 * isn't playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class tiltDemoScript : MonoBehaviour {
 
    public GameObject up;
    public GameObject sideWays;
    public GameObject throtle;
    public GameObject landingGear;
    public GameObject sideWays1;
    public Text demoText;
    public Animation joystick_Hand;

    // Use this for initialization
    void Start () {
        PlayerPrefs.SetInt("Controls", 0);
        PlayerPrefs.Save();
        // Controls was just written as 0, so only the levels check decides this branch.
        if (PlayerPrefs.GetInt("Controls") == 0 && PlayerPrefs.GetInt("levels") == 1)
        {
            if (PlayerPrefs.GetInt("Demo") == 1)
            {
                demoText.text = "Drag Up To Accelerate";
            }
            else
                gameObject.SetActive(false);
        }
        else
        {
            this.enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("Demo") == 0)
        {
            demoText.text = "Drag Up To Accelerate";
        }
        else if (PlayerPrefs.GetInt("Demo") == 1)
        {
            demoText.text = "Tilt To Pull Up And Down";
        }
        else if (PlayerPrefs.GetInt("Demo") == 2 && HeliController.gearShow)
        {
            demoText.text = "Tap to Turn Landing Gear Off";
        }
        else if (PlayerPrefs.GetInt("Demo") == 4)
        {
            demoText.text = "Tilt To Turn Left and Right";
        }
        else if (PlayerPrefs.GetInt("Demo") == 5)
        {
            demoText.text = "Follow the CheckPoints";
        }

        if (PlayerPrefs.GetInt("Demo") == 1)
        {
            if (!up.activeInHierarchy)
            {
                up.SetActive(true);
                demoText.text = "Tilt To Pull Up And Down";
            }
            if (!joystick_Hand.IsPlaying("game_play"))
            {
                joystick_Hand.Play("pull up tilt anim");
            }
        }
        else if (up.activeInHierarchy)
        {
            up.SetActive(false);
            demoText.text = string.Empty;
        }
       
       
        if (PlayerPrefs.GetInt("Demo") == 4)
        {
            if (!sideWays.activeInHierarchy)
            {
                sideWays.SetActive(true);
                sideWays1.SetActive(true);
                // Replaces the step-4 text only on the frame the hint appears; later frames show
                // the chain's text again.
                demoText.text = "Slide Right To Turn";
            }
           
            if (!joystick_Hand.IsPlaying("game_play"))
            {
                joystick_Hand.Play("tilt side");
            }
        }
        else if (sideWays.activeInHierarchy)
        {
            sideWays.SetActive(false);
            sideWays1.SetActive(false);
           
        }
    }
}

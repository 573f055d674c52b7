/*
 * Eases this object's local height toward a target picked each frame from the arrow keys. Down
 * arrow raises it, up arrow lowers it, and no key returns it to zero. The other methods cross-fade
 * the tilt clips on the assigned Animation. The once-flags stop an end clip from restarting, and
 * resetBools restores the flags after the end clip's length.
 */
using UnityEngine;

public class cameraChildScript : MonoBehaviour {

	public Animation itselfAnim ;
	public AnimationClip upAnim ;
	public AnimationClip downAnim ;
	public AnimationClip upEndAnim ;
	public AnimationClip downEndAnim ;

	private float steerValue ;
	private bool tiltingLeft ;
	private bool tiltingRight ;


	private bool leftTiltOnce ;
	private bool rightTiltOnce ;
	private bool tiltLeftEndOnce ;
	private bool tiltRightEndOnce ;
	private float targetYPos ;
	private float targetXAngle ;

	// Use this for initialization
	void Start () {
		tiltingLeft = tiltingRight = false ;

		rightTiltOnce = leftTiltOnce = true ;

		steerValue = 0f ;
	
	}
	
	// Update is called once per frame
	void Update () {
		tiltFtn();

	}
	void tiltFtn(){

		if(Input.GetKey(KeyCode.DownArrow)){
			targetYPos = 0.3f;
			targetXAngle = 3f;
		}
		else if(Input.GetKey(KeyCode.UpArrow)){
			targetYPos = -0.3f;
			targetXAngle = -3f;
		}
		else{
			targetYPos = 0f;
			targetXAngle = 0f;
		}


		// Each frame covers about 3*deltaTime of the remaining gap, which is 5% at 60 fps, so
		// moving from 0 toward 0.3 the first step lands at 0.015; X and Z are forced to zero.
		transform.localPosition =new Vector3(0f, Mathf.Lerp(transform.localPosition.y, targetYPos, 3f*Time.deltaTime), 0f);

	}


	void animFtn(){
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			itselfAnim.CrossFade(upAnim.name);
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow)){
			itselfAnim.CrossFade(downAnim.name);
		}
		else if(Input.GetKeyUp(KeyCode.DownArrow)){
			itselfAnim.CrossFade(downEndAnim.name);
		}
	}
	void tiltEndFtn(){
		if(tiltingLeft){
			if(tiltLeftEndOnce){
				tiltLeftEndOnce = false ;
				itselfAnim.CrossFade(downEndAnim.name);
				// After the end clip's length, resetBools clears both tilting flags and re-arms
				// the tilt-once flags.
				Invoke("resetBools" , downEndAnim.length);
				print("inside tilting end") ;
			}
		}
		else if(tiltingRight){
			if(tiltRightEndOnce){
				tiltRightEndOnce = false ;
				itselfAnim.CrossFade(upEndAnim.name);
				Invoke("resetBools" , upEndAnim.length);
				print("inside right tilting end") ;
			}
		}
	}
	void resetBools(){
		
		tiltingLeft = tiltingRight = false ;
		
		rightTiltOnce = leftTiltOnce = true ;
	}
	void tiltRightFtn(){

		tiltLeftEndOnce = false ;
		tiltRightEndOnce = true ;



		leftTiltOnce = true ;

		tiltingLeft = false ;
		tiltingRight = true ;

		itselfAnim.CrossFade(upAnim.name);
	}

	void tiltLeftFtn(){
		
		tiltLeftEndOnce = true ;
		tiltRightEndOnce = false ;

		rightTiltOnce = true ;

		tiltingLeft = true ;
		tiltingRight = false ;

		itselfAnim.CrossFade(downAnim.name);
		print("tilt left ftn") ;
	}
}

/*
 * Turns a camera rig in four directions by swipe, playing one named Animation clip per direction.
 * Update tracks each touch from Began to Ended and maps a move of more than 80 pixels to
 * call_left, call_right, call_up or call_down. The four flags decide which swipes are accepted:
 * all true means the rig is at rest, and after a turn toward one side only that side is false. A
 * call first plays any turned side's clip in reverse, then after a delay plays its own clip and,
 * later still, unlocks the other directions. All flags stay false during this, so swipes are
 * ignored.
 */
using UnityEngine;

public class rotate_cam : MonoBehaviour {
	private Vector3 camera_rot;
	public GameObject camera_obj;
	private Animation anim;
	public GameObject target;
	public float speed = 2f;
	private Vector2 posF;
	private Vector2 posL;
	bool left=true;
	bool right=true;
	bool up=true;
	bool down=true;

	// Use this for initialization
	void Start () {
		anim = camera_obj.GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			// posF holds where the finger started and posL where it last was.
			if (touch.phase == TouchPhase.Began) {
				posF= touch.position;
				posL= touch.position;
		         
		    }
			if (touch.phase == TouchPhase.Moved) {
				posL = touch.position;
		       }
			if (touch.phase == TouchPhase.Ended) {
				// Horizontal moves are tested first, so a diagonal swipe from (300,200) to
				// (150,400) counts as left: x moved 150, past the 80-pixel threshold, before y is
				// checked.
				if ((posF.x - posL.x) > 80f) {
					call_left();
				} else if ((posF.x - posL.x) < -80f) {
					call_right ();
				} else if ((posF.y - posL.y) < -80f) {
				call_up();
				} else if ((posF.y - posL.y) > 80f) {
					call_down ();
				}
			}
			}
			}
	/// <summary>
	/// Locks out every swipe while a clip plays.
	/// </summary>
	void set_false(){
		left = false;
		right =false;
		up=false;
		down=false;
			
	}
	/// <summary>
	/// After a left turn only left stays blocked, so another left swipe is ignored and any other
	/// swipe first undoes the left turn.
	/// </summary>
	void set_true_other_l(){
		left = false;
		right =true;
		up=true;
		down=true;
		
	}
	void set_true_other_u(){
		left = true;
		right =true;
		up=false;
		down=true;
		
	}
	void set_true_other_d(){
		left = true;
		right =true;
		up=true;
		down=false;
		
	}
	void set_true_other_r(){
		left = true;
		right =false;
		up=true;
		down=true;
		
	}

	/// <summary>
	/// Clears every flag again at the moment the delayed forward clip starts.
	/// </summary>
	void left_anim(){
		set_false ();
		anim.Play("camera_rot_left");
	}
	void up_anim(){
		set_false ();
		anim.Play("camera_rot_up");
	}
	void right_anim(){
		set_false ();
		anim.Play("camera_rot_right");
	}
	void down_anim(){
		set_false ();
		anim.Play("camera_rot_down");
	}
	/// <summary>
	/// Puts the chosen clips back to forward speed 1 after a reverse set them to -1.
	/// </summary>
	void resetAll_anim(bool l, bool r, bool u, bool d){
		if (l)
			anim ["camera_rot_left"].speed = 1f;
		if (r)
			anim ["camera_rot_right"].speed = 1f;
		if (u)
			anim ["camera_rot_up"].speed = 1f;
		if (d)
			anim ["camera_rot_down"].speed = 1f;
	}
	void reverse_left(){
		anim ["camera_rot_left"].speed = -1f;
		// Starting at the clip's end lets the negative speed play it back to its start.
		anim ["camera_rot_left"].time = anim ["camera_rot_left"].length;
		anim.Play ("camera_rot_left");
	}
	void reverse_right(){
		anim ["camera_rot_right"].speed = -1f;
		anim ["camera_rot_right"].time = anim ["camera_rot_right"].length;
		anim.Play ("camera_rot_right");
	}
	void reverse_down(){
		anim ["camera_rot_down"].speed = -1f;
		anim ["camera_rot_down"].time = anim ["camera_rot_down"].length;
		anim.Play ("camera_rot_down");
	}
	void reverse_up(){
		anim ["camera_rot_up"].speed = -1f;
		anim ["camera_rot_up"].time = anim ["camera_rot_up"].length;
		anim.Play ("camera_rot_up");
	}
	void call_left(){
		if (left) {
			// Undoes whichever side the rig faces, checked in the order up, right, down. The
			// reverse clip plays during a fixed 2.5 s wait, whatever its length, and the other
			// sides unlock at 5.1 s.
			if(!up){
				reverse_up ();
				set_false ();
				resetAll_anim (true, false, false, false);
				Invoke ("left_anim", 2.5f);
				Invoke ("set_true_other_l", 5.1f);
			} else if (!right) {
				reverse_right ();
				set_false ();
				resetAll_anim (true, false, false, false);
				Invoke ("left_anim", 2.5f);
				Invoke ("set_true_other_l", 5.1f);
			} else if (!down) {
				reverse_down ();
				set_false ();
				resetAll_anim (true, false, false, false);
				Invoke ("left_anim", 2.5f);
				Invoke ("set_true_other_l", 5.1f);
			}  else {
				resetAll_anim (true, true, true, true);
				set_false ();
				anim.Play ("camera_rot_left");
				Invoke ("set_true_other_l", 2.51f);
			}
		}
	}
	void call_right(){
		if (right) {
			// Same pattern for right, checking left, up and down in that order.
			if( !left){
				reverse_left ();
				set_false ();
				resetAll_anim (false, true, false, false);
				Invoke ("right_anim", 2.5f);
				Invoke ("set_true_other_r", 5.1f);
			} else if (!up) {
				reverse_up ();
				set_false ();
				resetAll_anim (false, true, false, false);
				Invoke ("right_anim", 2.5f);
				Invoke ("set_true_other_r", 5.1f);
			} else if (!down) {
				reverse_down ();
				set_false ();
				resetAll_anim (false, true, false, false);
				Invoke ("right_anim", 2.5f);
				Invoke ("set_true_other_r", 5.1f);
			}   else {
				resetAll_anim (true, true, true, true);
				set_false ();
				Invoke ("set_true_other_r", 2.51f);
				anim.Play ("camera_rot_right");
			}
		}
	}
	void call_up(){
		if (up) {
			// Up checks left, right and down in that order.
			if((!left) ){
				reverse_left ();
				set_false ();
				resetAll_anim (false, false, true, false);
				Invoke ("up_anim", 2.5f);
				Invoke ("set_true_other_u", 5.1f);
			}  else if (!right) {
				reverse_right ();
				set_false ();
				resetAll_anim (false, false, true, false);
				Invoke ("up_anim", 2.5f);
				Invoke ("set_true_other_u", 5.1f);
			} else if(!down){
				reverse_down ();
				set_false ();
				resetAll_anim (false, false, true, false);
				Invoke ("up_anim", 2.5f);
				Invoke ("set_true_other_u", 5.1f);
			}   else {
				resetAll_anim (true, true, true, true);
				set_false ();
				Invoke ("set_true_other_u", 2.51f);
				anim.Play ("camera_rot_up");
			}
		}
	}
	void call_down(){
		if (down) {
			// Down checks left, up and right in that order.
			if((!left ) ){
				reverse_left ();
				set_false ();
				resetAll_anim (false, false, false, true);
				Invoke ("down_anim", 2.5f);
				Invoke ("set_true_other_d", 5.1f);
			} else if (!up) {
				reverse_up ();
				set_false ();
				resetAll_anim (false, false, false, true);
				Invoke ("down_anim", 2.5f);
				Invoke ("set_true_other_d", 5.1f);
			} else if (!right) {
				reverse_right ();
				set_false ();
				resetAll_anim (false, false, false, true);
				Invoke ("down_anim", 2.5f);
				Invoke ("set_true_other_d", 5.1f);
			}    else {
				resetAll_anim (true, true, true, true);
				set_false ();
				Invoke ("set_true_other_d", 2.51f);
				anim.Play ("camera_rot_down");
			}
		}
	}

}

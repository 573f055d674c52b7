using UnityEngine;

public class animateArrow : MonoBehaviour
{
	public MeshRenderer Arrow1;
	public MeshRenderer Arrow2;
	private bool isActive = true ;
	
	// Use this for initialization
	void Start ()
	{
		// The first swap happens 0.7 s after Start. Each arrow then shows for 0.7 s, a full cycle
		// of 1.4 s.
		InvokeRepeating("animate_Arrow" , 0.7f , 0.7f) ;
	}
	
	void animate_Arrow ()
	{
		if (isActive)  // disable arrow1 , enable arrow 2
		{
			isActive = false ;
			Arrow1.enabled = false ;
			Arrow2.enabled = true  ;
		}
		else         	// disable arrow2 , enable arrow 1
		{
			isActive = true ;
			Arrow1.enabled = true ;
			Arrow2.enabled = false ;
		}
		
	}
}

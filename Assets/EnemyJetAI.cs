/*
 * Makes an enemy jet drift in random directions inside a local box set by LowerX/UpperX and
 * LowerY/UpperY. Start schedules delay to repeat, each delay call schedules Decision after a
 * random wait, and Decision raises one of eight direction flags. Update eases the jet's tilt
 * toward that direction, steps it by deltaTime*0.5 along each axis it moves on, then clamps it
 * back into the box.
 */
using UnityEngine;

public class EnemyJetAI : MonoBehaviour
{
	/// <summary>
	/// Eased target angles, seeded from the scene pose and written to the transform every frame.
	/// </summary>
	private Vector3 Erot;
	/// <summary>
	/// Direction flags: Decision leaves exactly one true, and all are false until the first
	/// Decision, so the jet holds still at first.
	/// </summary>
	private bool R,L,U,D,RD,RU,LD,LU;
	
	/// <summary>
	/// Local-space box the jet stays inside; Update clamps x onto these bounds and y to 0.1 inside
	/// them.
	/// </summary>
	public float UpperY,LowerY;
	public float UpperX,LowerX;
	
	public Animator jet;
	/// <summary>
	/// FixedTime is the repeat interval for delay; RandomTime is the upper bound of the random wait
	/// delay adds before Decision runs.
	/// </summary>
	public float FixedTime;
	public float RandomTime;
	int direction=0;
	
	void Start ()
	{
		Erot=transform.localEulerAngles;
		// The first delay call runs 15 seconds after Start, then every FixedTime seconds.
		InvokeRepeating("delay",15,FixedTime);
	}
	
	void Update ()
	{
		if(L)
		{
			// LerpAngle wraps at 360; t = deltaTime*2 (about 0.033 at 60 fps) closes roughly 3% of
			// the gap to 30 degrees per frame. The other branches use half this rate.
			Erot.z=Mathf.LerpAngle(Erot.z, 30, Time.deltaTime*2);
			Erot.y=Mathf.LerpAngle(Erot.y, -10, Time.deltaTime*2);
			// Moves only while x is within the bounds; the clamp at the end of Update sets x
			// exactly onto a bound, which still passes these checks.
			if(transform.localPosition.x >= LowerX)
			{
				if(transform.localPosition.x <= UpperX)
				{
					// Translate moves in the jet's own rotated frame, so a sideways step also
					// shifts y; saving and restoring y keeps the move horizontal. Vertical moves
					// restore x the same way.
					float f=transform.localPosition.y; transform.Translate(Vector3.left*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(transform.localPosition.x,f,transform.localPosition.z);
				}
			}
		}
		else if(R)
		{
			Erot.z=Mathf.LerpAngle(Erot.z, -30, Time.deltaTime);
			Erot.y=Mathf.LerpAngle(Erot.y, 10, Time.deltaTime);
			if(transform.localPosition.x >= LowerX)
			{
				if(transform.localPosition.x <= UpperX)
				{
					float f=transform.localPosition.y; transform.Translate(Vector3.right*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(transform.localPosition.x,f,transform.localPosition.z);
				}
			}
		}
		else if(U)
		{
			Erot.x=Mathf.LerpAngle(Erot.x, -10, Time.deltaTime);
			if(transform.localPosition.y >= LowerY)
			{
				if(transform.localPosition.y <= UpperY)
				{
					float f=transform.localPosition.x; transform.Translate(Vector3.up*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(f,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		else if(D)
		{
			Erot.x=Mathf.LerpAngle(Erot.x, 10, Time.deltaTime);
			if(transform.localPosition.y >= LowerY)
			{
				if(transform.localPosition.y <= UpperY)
				{
					float f=transform.localPosition.x; transform.Translate(Vector3.down*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(f,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		else if(RU)
		{
			Erot.z=Mathf.LerpAngle(Erot.z, -30, Time.deltaTime);
			Erot.y=Mathf.LerpAngle(Erot.y, 10, Time.deltaTime);
			Erot.x=Mathf.LerpAngle(Erot.x, -10, Time.deltaTime);
			if(transform.localPosition.x >= LowerX)
			{
				if(transform.localPosition.x <= UpperX)
				{
					float f=transform.localPosition.y; transform.Translate(Vector3.right*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(transform.localPosition.x,f,transform.localPosition.z);
				}
			}
			if(transform.localPosition.y >= LowerY)
			{
				if(transform.localPosition.y <= UpperY)
				{
					float f=transform.localPosition.x; transform.Translate(Vector3.up*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(f,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		else if(RD)
		{
			Erot.z=Mathf.LerpAngle(Erot.z, -30, Time.deltaTime);
			Erot.y=Mathf.LerpAngle(Erot.y, 10, Time.deltaTime);
			Erot.x=Mathf.LerpAngle(Erot.x, 10, Time.deltaTime);
			if(transform.localPosition.x >= LowerX)
			{
				if(transform.localPosition.x <= UpperX)
				{
					float f=transform.localPosition.y; transform.Translate(Vector3.right*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(transform.localPosition.x,f,transform.localPosition.z);
				}
			}
			if(transform.localPosition.y >= LowerY)
			{
				if(transform.localPosition.y <= UpperY)
				{
					float f=transform.localPosition.x; transform.Translate(Vector3.down*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(f,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		else if(LU)
		{
			Erot.z=Mathf.LerpAngle(Erot.z, 30, Time.deltaTime);
			Erot.y=Mathf.LerpAngle(Erot.y, -10, Time.deltaTime);
			Erot.x=Mathf.LerpAngle(Erot.x, -10, Time.deltaTime);
			if(transform.localPosition.x >= LowerX)
			{
				if(transform.localPosition.x <= UpperX)
				{
					float f=transform.localPosition.y; transform.Translate(Vector3.left*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(transform.localPosition.x,f,transform.localPosition.z);
				}
			}
			if(transform.localPosition.y >= LowerY)
			{
				if(transform.localPosition.y <= UpperY)
				{
					float f=transform.localPosition.x; transform.Translate(Vector3.up*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(f,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		else if(LD)
		{
			Erot.z=Mathf.LerpAngle(Erot.z, 30, Time.deltaTime);
			Erot.y=Mathf.LerpAngle(Erot.y, -10, Time.deltaTime);
			Erot.x=Mathf.LerpAngle(Erot.x, 0, Time.deltaTime);
			if(transform.localPosition.x >= LowerX)
			{
				if(transform.localPosition.x <= UpperX)
				{
					float f=transform.localPosition.y; transform.Translate(Vector3.left*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(transform.localPosition.x,f,transform.localPosition.z);
				}
			}
			if(transform.localPosition.y >= LowerY)
			{
				if(transform.localPosition.y <= UpperY)
				{
					float f=transform.localPosition.x; transform.Translate(Vector3.down*Time.deltaTime*0.5f);
					transform.localPosition=new Vector3(f,transform.localPosition.y,transform.localPosition.z);
				}
			}
		}
		transform.localEulerAngles = Erot;
		
		// Clamp x onto the box; z is then forced to 0 because rotated Translate steps can push the
		// jet off its plane.
		if(transform.localPosition.x<=LowerX) {transform.localPosition=new Vector3(LowerX, transform.localPosition.y, transform.localPosition.z);}
		if(transform.localPosition.x>=UpperX) {transform.localPosition=new Vector3(UpperX, transform.localPosition.y, transform.localPosition.z);}
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0); 
		// Unlike x, y is reset 0.1 inside the bound, e.g. with LowerY = 0 a y of -0.02 becomes
		// 0.1.
		if(transform.localPosition.y <=LowerY){transform.localPosition=new Vector3(transform.localPosition.x,LowerY+0.1f,transform.localPosition.z);}
		else if(transform.localPosition.y >=UpperY){transform.localPosition=new Vector3(transform.localPosition.x,UpperY-0.1f,transform.localPosition.z);}
	}
	
	void Decision()
	{
		// The int overload excludes the upper value, so d is 0 to 7, one value per flag with equal
		// chance.
		int d=Random.Range(0,8);
		
		R=L=U=D=RD=RU=LU=LD=false;
		
		if(d==1){R=true;}
		else if(d==2){L=true;}
		else if(d==3){U=true;}
		else if(d==4){D=true;}
		
		else if(d==5){RU=true;}
		else if(d==6){RD=true;}
		else if(d==7){LU=true;}
		else if(d==0){LD=true;}
		direction=d;
	}
	
	void delay()
	{
		// Defers Decision by a random float from 0 to RandomTime seconds, so direction changes do
		// not fall on the fixed interval.
		Invoke("Decision",Random.Range(0,RandomTime));
	}
	
	void stopFlares()
	{
	}
}

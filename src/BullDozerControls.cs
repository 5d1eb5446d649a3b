/*
 * Each physics step reads two CF2Input axes and tilts the arm and hand about their local X axes by
 * value. It only moves a part while its signed angle stays inside its min/max limits.
 */
using UnityEngine;
using ControlFreak2;

public class BullDozerControls : MonoBehaviour
{
	public Transform arm;
	public Transform hand;
	public float minArm;
	public float maxArm;
	public float minHand;
	public float maxHand;
	public int StateArm;
	public int StateHand;

	[Header("Sounds Settings")]
	public AudioClip bodyClip;
	public AudioSource audBody;
	private float angle;
	public Vector3 value;

	void FixedUpdate ()
	{
		// The int cast truncates, so only full deflection (-1 or 1) moves anything; 0.9 becomes 0.
		StateArm=(int)CF2Input.GetAxis("BulldozerArm");
		StateHand=(int)CF2Input.GetAxis("BulldozerHand");

		switch(StateArm)
		{
			case -1:
				angle=arm.transform.localEulerAngles.x;
				// localEulerAngles.x runs from 0 to 360; folding values above 180 makes 350 read
				// as -10, so limits can be signed.
				angle=angle>180?angle-360:angle;
								
				if(angle<maxArm)
				{
					arm.localEulerAngles+=value;
					
				}
			break;
			case 1:
				angle=arm.transform.localEulerAngles.x;
				angle=angle>180?angle-360:angle;
				
				if(angle>minArm)
					arm.localEulerAngles-=value;
			break;
		}
		
		switch(StateHand)
		{
			case 1:
				angle=hand.transform.localEulerAngles.x;
				angle=angle>180?angle-360:angle;
				
				if(angle<maxHand)
					hand.localEulerAngles+=value;
			break;
			case -1:
				angle=hand.transform.localEulerAngles.x;
				angle=angle>180?angle-360:angle;
				
				if(angle>minHand)
				hand.localEulerAngles-=value;
			break;
		}
	}

}

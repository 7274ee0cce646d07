/*
 * Turns presses on on-screen arrow objects, told apart by GameObject name, into the shared
 * Constants.steeringInput. OnPress records whether this arrow is held, and Update eases the input
 * toward -1 or 1. Static flags let each arrow see whether the other is held before the input eases
 * back to 0.
 */
using UnityEngine;

public class ArrowSteering : MonoBehaviour {
	private bool isMobile;
	private bool isSteerPress = false;
	private static bool isLeftSteerPress = false;
	private static bool isRightSteerPress = false;
	// Use this for initialization
	void Start () {
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			isMobile=true;
			
		}
		else
		{
			isMobile=false;
			
		}
		
		isSteerPress = false;
		isLeftSteerPress = false;
		isRightSteerPress = false;
		
		CheckforActivation();
		
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		SteerWithArrows();
		
		
	}
	
	private void OnPress(bool press)
	{
		isSteerPress = press;
		
	}
	
	
	private void SteerWithArrows()
	{
		
		if(this.gameObject.name == "LeftArrow")
		{
			if(isSteerPress)
			{
				
				// At 2 units per second, going from centred to full lock takes 0.5 seconds.
				Constants.steeringInput = Mathf.MoveTowards(Constants.steeringInput, -1f, Time.deltaTime*2f);
				isLeftSteerPress = true;
				
			}
			else
			{
				isLeftSteerPress = false;
				
				
			}
			
			
		}
		
		if(this.gameObject.name == "RightArrow")
		{
			
			if(isSteerPress)
			{
				Constants.steeringInput = Mathf.MoveTowards(Constants.steeringInput, 1f, Time.deltaTime*2f);
				isRightSteerPress = true;
			}
			else
			{
				isRightSteerPress = false;
				
			}
			
		}
		
		
		
		if(!isLeftSteerPress && !isRightSteerPress)
		{
			// Recentring is faster: from full lock to 0 at 5 units per second takes 0.2 seconds.
			Constants.steeringInput = Mathf.MoveTowards(Constants.steeringInput, 0f, 5f * Time.deltaTime);
			
		}
	}
	
	
	private void CheckforActivation()
	{
		
		if(PlayerPrefs.GetInt("SteeringType", 0) == 2)
			this.transform.parent.gameObject.SetActive(false);	
		
	}
	
}

using UnityEngine;
/// <summary>
/// On-screen steering wheel; the wheel angle is written to Constants.steeringInput for the car.
/// </summary>
public class Steering : MonoBehaviour
{
	public Camera cam;
	private float wheelAngle;
	// The wheel rotation angle relative to the orientation of the car
	
	public float maximumAngle = 500.0f;	
	// The maximum angle measured in clockwise and counterclockwise way from the
	// equilibrium position (0), please remark that the "top" position of the wheel is
	// the equilibrium position
	
	private float wheelSize = 360;
	// The size of the wheel
	
	public float wheelFreeSpeed = 200.0f;
	// The speed of which the wheel turns toward the equilibrium position (automatic
	// rotation).
	
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private int touchId = -1;
	
	private bool isMobile;
	
	// Use this for initialization
	void Start ()
	{
		
		// Only Android reads touches; every other platform uses the mouse.
		if(Application.platform==RuntimePlatform.Android)
		{isMobile=true;}
		else{isMobile=false;}
		
		wheelBeingHeld = false;
		// The wheel is 32% of the screen width; its hit rectangle uses GUI coordinates with y
		// measured from the top.
		wheelSize = Screen.width*0.32f;
		wheelPosition = new Rect(Screen.width*0.01f, Screen.height-cam.WorldToScreenPoint(transform.position).y - wheelSize/2, wheelSize, wheelSize);
		wheelCenter = new Vector2(cam.WorldToScreenPoint(transform.position).x, cam.WorldToScreenPoint(transform.position).y);
		wheelAngle = 0.0f;
		
		CheckforActivation();
		
	}
	
	void CheckforActivation()
	{
		if(PlayerPrefs.GetInt("SteeringType",0)==1)
		{
			// SteeringType 1 chooses another control scheme, so the whole wheel hierarchy is
			// switched off.
			transform.parent.gameObject.SetActive(false);
		}
	}
	
	
	
	public float GetAngle()
	{
		return wheelAngle;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMobile)
		{ForMobileSteering();}
		else
		{ForComputerSteering();}
	}
	
	void OnGUI()
	{
	}
	
	
	void ForMobileSteering()
	{
		if(wheelBeingHeld)			// If the player is touching the wheel currently
		{
			Vector2 touchPosition = Vector2.zero;
			for (int i = 0; i < Input.touchCount; ++i)
			{
				if (Input.GetTouch(i).fingerId == touchId)
				{
					touchPosition = Input.GetTouch(i).position;
					
					// Releasing the finger frees the wheel, but this frame still applies the last
					// position.
					if ( Input.GetTouch(i).phase == TouchPhase.Ended ||( Input.GetTouch(i).phase == TouchPhase.Canceled))
					{
						wheelBeingHeld = false;
					}
				}
			}
			
			// If the player is touching the wheel currently then rotate it according to the position
			// of the touch
			
			// Determine the angle where the player is touching relatively to the
			// center of the wheel
			float touchAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			
			// The wheel moves only if the touch is more than 20 pixels away from its center
			if (Vector2.Distance(touchPosition, wheelCenter) > 20f)
			{
				if (touchPosition.x > wheelCenter.x)
				{
					wheelAngle -= (touchAngle - wheelTempAngle);
				}
				else
				{
					wheelAngle += (touchAngle - wheelTempAngle);
				}
				
			}
			
			if (wheelAngle > maximumAngle)
			{wheelAngle = maximumAngle;}
			else if (wheelAngle < -maximumAngle)
			{wheelAngle = -maximumAngle;}
			
			// Only the change since the last frame is applied, which keeps the wheel from jumping
			// to the finger.
			wheelTempAngle = touchAngle;	// Backup of the old angle necessary for difference
			// calculations for the next frame
		}
		else				// Else check is the user is initiating a touch and if he is then
			// check where he is doing this and if it is on the wheel, if so then
			// animate the wheel and finally check if the wheel should do its automatic
			// rotation back to the 0 (equilibrium) angle
		{
			// Iterate over every touch
			for (int i = 0; i < Input.touchCount; ++i)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// Check if the touch was on the wheel
					if (wheelPosition.Contains(new Vector2(Input.GetTouch(i).position.x,Screen.height-Input.GetTouch(i).position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up,
						                               Input.GetTouch(i).position - wheelCenter);
						touchId = Input.GetTouch(i).fingerId;
					}
				}
			}
			
			// If and only if the wheel is not at equilibrium position, so it is not touching the
			// character vertical center and the wheel is not being held
			if (!Mathf.Approximately(0f, wheelAngle))
			{
				// Speed of the automatic rotation for this frame
				float turn = wheelFreeSpeed * Time.deltaTime;
				
				// Snaps to 0 when the next step would overshoot; returning early skips the
				// transform update for this frame.
				if (Mathf.Abs(turn) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
					return;
				}
				else
				{
					if (wheelAngle > 0)
					{
						wheelAngle -= turn;
					}
					else
					{
						wheelAngle += turn;
					}
				}
			}
		}
		
		gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, wheelAngle);
		// Maps the angle to -1..1; at maximumAngle 500 an angle of 250 gives -0.5.
		Constants.steeringInput=-wheelAngle/maximumAngle;
	}
	
	void ForComputerSteering()
	{
		// If the player is touching the wheel currently
		if (wheelBeingHeld)
		{
			Vector2 mousePosition = Input.mousePosition;
			
			// If the player is touching the wheel currently then rotate it according to the position
			// of the touch
			
			// Determine the angle where the player is touching relatively to the
			// center of the wheel
			float touchAngle = Vector2.Angle(Vector2.up, mousePosition - wheelCenter);
			
			// The wheel moves only if the pointer is more than 20 pixels away from its center
			if (Vector2.Distance(mousePosition, wheelCenter) > 20f)
			{
				if (mousePosition.x > wheelCenter.x)
				{
					wheelAngle -= (touchAngle - wheelTempAngle);
				}
				else
				{
					wheelAngle += (touchAngle - wheelTempAngle);
				}
				
			}
			
			if (wheelAngle>maximumAngle)
			{wheelAngle=maximumAngle;}
			else if (wheelAngle<-maximumAngle)
			{wheelAngle=-maximumAngle;}
			
			wheelTempAngle = touchAngle;	// Backup of the old angle necessary for difference
			// calculations for the next frame
			if(Input.GetMouseButtonUp(0))
			{
				wheelBeingHeld=false;
			}
			
		}
		else				// Else check is the user is initiating a click and if he is then
			// check where he is doing this and if it is on the wheel, if so then
			// animate the wheel and finally check if the wheel should do its automatic
			// rotation back to the 0 (equilibrium) angle
		{
			if(Input.GetMouseButtonDown(0))
			{
				// Check if the click was on the wheel
				if (wheelPosition.Contains(new Vector2(Input.mousePosition.x, Screen.height-Input.mousePosition.y)))
				{
					wheelBeingHeld = true;
					
					wheelTempAngle = Vector2.Angle(Vector2.up, new Vector2(Input.mousePosition.x,Input.mousePosition.y) - wheelCenter);
				}
			}
			// If and only if the wheel is not at equilibrium position, so it is not touching the
			// character vertical center and the wheel is not being held
			if (!Mathf.Approximately(0f, wheelAngle))
			{
				// Speed of the automatic rotation for this frame
				float turn = wheelFreeSpeed * Time.deltaTime;
				
				if (Mathf.Abs(turn) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
					return;
				}
				else
				{
					if (wheelAngle > 0)
					{
						wheelAngle -= turn;
					}
					else
					{
						wheelAngle += turn;
					}
				}
			}
		}
		
		gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, wheelAngle);
		// On desktop the car reads the Horizontal axis, not the wheel angle, so dragging the wheel
		// only turns the image.
		Constants.steeringInput=Input.GetAxis("Horizontal");
	}
}

/*
 * Reacts to the car's physics contacts. Entering a heli trigger asks the game manager to activate
 * the helicopter, and hitting an object named PoliceCar shows Door. Staying at the bus front leads
 * to GameComplete, which freezes the car's Rigidbody, sets the level-complete flag and opens the
 * clear menu. GameOver likewise freezes the car and opens the fail menu after two seconds.
 */
using UnityEngine;
public class MyCarControl : MonoBehaviour
{

	GameObject[] parkingLots;
	GameObject hudMenu;
	GameObject heli;
	private GameObject player;
	private GameObject cam;
	public GameObject Door;
	
	void Start ()
	{
		player=GameObject.Find("PlayerBlazerWear").gameObject;
		hudMenu=GameObject.FindGameObjectWithTag("HudMenu");
	}
	
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag=="HeliTrigger")
		{
			GameObject.FindGameObjectWithTag("GameManager").gameObject.SendMessage("ActivateHelicopter");
		}
		if(collider.gameObject.tag=="Sea" && !Constants.isLevelComplete && !Constants.isGameOver)
		{
		}
	}

	void OnTriggerExit(Collider collider)
	{
		
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "PoliceCar")
		{
			Door.SetActive(true);
		}
	}

	void OnTriggerStay(Collider collider)
	{
		// A z velocity of zero or less on the bus front counts as stopped; GameComplete runs two
		// seconds later, once, however many frames the car stays in the trigger.
		if(collider.gameObject.tag=="BusFront")
		{
			float velocityZ=collider.attachedRigidbody.velocity.z;

			if(velocityZ<=0 && !IsInvoking("GameComplete") && !Constants.isLevelComplete)
			{
				Invoke("GameComplete",2);
			}
		}
	}

	void OnCollisionStay(Collision collision)
	{
		
	}
	
	void OnCollisionExit(Collision collision)
	{
		
	}

	public void GameComplete()
	{
		Constants.isWeaponPicked=false;
		// Making the Rigidbody kinematic stops physics from moving the car any further.
		this.GetComponent<Rigidbody>().isKinematic=true;
		Instantiate(Resources.Load("Menu/LevelClearMenu"));
		// This flag stops the bus-front check in OnTriggerStay from scheduling another completion.
		Constants.isLevelComplete=true;
	}

	public void GameOver()
	{
		this.GetComponent<Rigidbody>().isKinematic=true;
		Constants.isGameOver=true;
		Invoke("LoadFailMenu",2f);
	}

	private void LoadFailMenu()
	{
		Instantiate(Resources.Load("Menu/LevelFailedMenu"));
	}
}

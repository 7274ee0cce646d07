/*
 * Tracks an enemy's health in a child UI Slider and wrecks the enemy when the slider empties. Only
 * hits from the PlayerCar during play count, and only when the enemy moves slower than the car;
 * each such hit lowers the slider by destructionFactor. Wrecking disables the AI, scatters the
 * wheels, removes the enemy from the map and tells GameManager to count down enemies.
 */
using UnityEngine;

public class EnemyHealthManager : MonoBehaviour {
	
	public Transform wheelsTransform;
	public GameObject wheelColliderTransform;
	public bool DestroyedStatus;
	public float destructionFactor;
	
	// Use this for initialization
	void Start () {
		DestroyedStatus = false;	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		
		if(collision.gameObject.tag == "PlayerCar" && !DestroyedStatus && !Constants.isGameOver && !Constants.isLevelComplete)
		{
			if(GetComponent<Rigidbody>().velocity.magnitude < collision.gameObject.GetComponent<Rigidbody>().velocity.magnitude)
			{
				transform.GetComponentInChildren<UnityEngine.UI.Slider>().value -= destructionFactor; 
				
			}
			
			
			
			
			// Slider clamps to its minimum, so with a minimum of 0 a hit that overshoots still
			// lands on exactly 0.
			if(transform.GetComponentInChildren<UnityEngine.UI.Slider>().value == 0)
			{
				ActivateDestructionMode();
				
			}
			
			Debug.Log("valude:  "+transform.GetComponentInChildren<UnityEngine.UI.Slider>().value);
		}
		
		
		
		
	}
	
	
	
	private void ActivateDestructionMode()
	{
		transform.GetComponent<AIScript>().enabled = false;
		// Children 0 and 1 are pushed toward -x and children 2 and 3 toward +x in world space;
		// DetachChildren then frees them from the body.
		wheelsTransform.GetChild(0).gameObject.AddComponent<Rigidbody>().AddForce(-100f,0f,0f);
		
		wheelsTransform.GetChild(1).gameObject.AddComponent<Rigidbody>().AddForce(-100f,0f,0f);
		wheelsTransform.GetChild(2).gameObject.AddComponent<Rigidbody>().AddForce(100f,0f,0f);
		wheelsTransform.GetChild(3).gameObject.AddComponent<Rigidbody>().AddForce(100f,0f,0f);
		
		wheelsTransform.GetChild(0).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.GetChild(1).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.GetChild(2).gameObject.AddComponent<BoxCollider>();
		wheelsTransform.GetChild(3).gameObject.AddComponent<BoxCollider>();
		
		wheelsTransform.DetachChildren();
		gameObject.GetComponent<Rigidbody>().AddExplosionForce(5000f, transform.position, 20f);
		wheelColliderTransform.gameObject.SetActive(false);
		DestroyedStatus = true;
		transform.GetComponent<EnemyHealthManager>().enabled = false;
		MapController.RemoveMapObject(gameObject);
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().UpdateEnemies();
		
		
		
	}
	
	
	
	
}

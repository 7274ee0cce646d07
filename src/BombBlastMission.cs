/*
 * Ends the level based on what happens to this rigidbody. While play is running, each frame checks
 * whether it has nearly stopped close to the Player. A collision with a Bomb-tagged object instead
 * blows it up and reports game over, with the value 2, to the player car.
 */
using UnityEngine;

public class BombBlastMission : MonoBehaviour {

	public GameObject BusFire;
	private Transform player;

	// Use this for initialization
	void Start () {

		player = GameObject.FindGameObjectWithTag("Player").transform;
	
	}
	
	// Update is called once per frame
	void Update () {



	
		if(!Constants.isGameOver&&!Constants.isLevelComplete&&!Constants.isGamePause)	{
					
		CheckforLevelComplete();
			

		
		}	
	
	
	}
	
	
	private void CheckforLevelComplete()
	{
		
		
		if(GetComponent<Rigidbody>().velocity.magnitude < 3 && Vector3.Distance(transform.position, player.transform.position) < 9)
		{
			
			Time.timeScale = 0.4f;
			player.gameObject.SendMessage("GameComplete");
			
		}
		
	}
	
	
	
	private void OnCollisionEnter(Collision hitObject)
	{
		if(hitObject.gameObject.tag == "Bomb" && !Constants.isGameOver)
		{
			
			
			GameObject explosion = Instantiate(Resources.Load("Prefabs/ExplosionMobile")) as GameObject;
			// Moves the copy, not the loaded prefab asset.
			explosion.transform.position = hitObject.transform.position ;
			
			
			gameObject.GetComponent<Rigidbody>().AddExplosionForce(500000f, explosion.transform.position, 20);
			
			Destroy(hitObject.gameObject);
			
			BusFire.SetActive(true);
			// Setting this stops both Update's completion check and any further bomb handling.
			Constants.isGameOver = true;	
			GameObject.FindGameObjectWithTag("PlayerCar").GetComponent<MyCarControl>().SendMessage("GameOver", 2);
			
			
		
		}
	}
	
}

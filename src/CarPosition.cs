using UnityEngine;

public class CarPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SetSpawnPositions();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Places the player and the car at the level's spawn point.
	/// </summary>
	private void SetSpawnPositions()
	{
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SetSpawnPositions();
	}
}

using UnityEngine;

public class CarPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
		SetTractorPosition();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Places the player and the car at the level's spawn point.
	/// </summary>
	private void SetTractorPosition()
	{
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SetTractorPosition();
	}
}

using UnityEngine;


public class SteeringControl : MonoBehaviour
{
	
	Vector2 axis;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

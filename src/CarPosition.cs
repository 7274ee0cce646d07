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
	/// Empty, so Start has no effect.
	/// </summary>
	private void SetTractorPosition()
	{
		
	}
}

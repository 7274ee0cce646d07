using UnityEngine;

public class AutoDestruction : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object two seconds after it starts; the name string has to match
		// SelfDestroy.
		Invoke("SelfDestroy", 2f);
	}
	
	private void SelfDestroy()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

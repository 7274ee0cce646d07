using UnityEngine;

public class RotatingBar : MonoBehaviour {

	public int speed;
	public int x;
	public int y;
	public int z;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates around (x, y, z) scaled by speed in degrees per second, so the frame rate does
		// not change the spin.
		transform.Rotate(new Vector3(x,y,z) * Time.deltaTime * speed);
	}
}

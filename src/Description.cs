/*
 * Level intro popup: Start shows the current level's description and hides the HUD. OnClick brings
 * the HUD back, clears isLevelComplete, stamps GameStartTime and destroys the popup's whole root.
 */
using UnityEngine;

public class Description : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
		// Level n reads index n-1, so CurrentLevel must be at least 1.
		GameObject.FindGameObjectWithTag ("DescriptionLabel").transform.GetComponent<UnityEngine.UI.Text> ().text = Constants.DescriptionPerLevel [(PlayerPrefs.GetInt ("CurrentLevel", 0))-1];
		GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ().HideEveryThing ();
		
	}
	
	public void OnClick()	{
		
		Constants.isLevelComplete = false;
		GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ().ShowEveryThing ();
		Constants.GameStartTime = Time.timeSinceLevelLoad;
		
		Destroy (gameObject.transform.root.gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	
	public void SelfDestroy()
	{
		
		
		Time.timeScale = 1f;
		Destroy(gameObject, 3f);
		
		
	}
	
}

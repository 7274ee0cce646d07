/*
 * Makes sure an AdsManager exists, creating one from Resources if none is tagged, and loads
 * promotion ads. Pressing Escape while the main menu is shown and no quit menu exists opens one.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(!GameObject.FindGameObjectWithTag("AdsManager"))
		{
			Instantiate(Resources.Load("AdsManager"));
		}
		GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().LoadMyCrossPromotionAds();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(GameObject.FindGameObjectWithTag("MainMenu")!=null && GameObject.FindGameObjectWithTag("QuitMenu")==null)
			{
				Instantiate(Resources.Load("Menu/QuitMenu"));
			}
		}
	}
}

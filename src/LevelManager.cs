/*
 * On load, copies saved star counts into Constants, caps the saved UnlockedLevels at 19, then for
 * each index 0 through that value shows child 0 and hides child 1 of the matching lockArray entry.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour 
{
	public GameObject[] lockArray;
	// Use this for initialization
	void Start () {

		Constants.starsPerLevel = (MyPlayerPrefs.GetIntArray ("starsPerLevel", Constants.starsPerLevel));
		
		if (PlayerPrefs.GetInt("UnlockedLevels", 0) > 19)
		{
			PlayerPrefs.SetInt("UnlockedLevels", 19);
		}

		for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevels", 0); i++)
		{
			lockArray[i].transform.GetChild(0).gameObject.SetActive(true);
			lockArray[i].transform.GetChild(1).gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

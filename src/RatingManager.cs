using UnityEngine;

using UnityEngine.UI;


public class RatingManager : MonoBehaviour {

	public GameObject[] stars;
	float finishTimePercentage;

	void Start ()
	{

		// CurrentLevel is stored starting at 1; a stored 0 gives index -1 and throws.
		int level=PlayerPrefs.GetInt("CurrentLevel",0)-1;

		// The clear menu awards 3 stars and any other menu 0, but a level keeps the most it has
		// earned; the result is saved straight away.
		if(gameObject.name.Contains("LevelClearMenu"))
		{
			Constants.starsPerLevel[level]=3;
		}
		else{
			Constants.starsPerLevel[level]=Mathf.Max(Constants.starsPerLevel[level],0);
		}
		MyPlayerPrefs.SaveIntArray("starsPerLevel",Constants.starsPerLevel);
	}
}

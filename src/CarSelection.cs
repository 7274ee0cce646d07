/*
 * Runs a car picker in which several buttons share this script and branch on their own GameObject
 * name. The chosen car is a 1-based number in Constants.currentCar, saved under the PlayerPrefs
 * key "Constants.CurrentCar", and car n is shown by CarArray[n-1]. A car counts as owned when
 * PlayerPrefs "Car"+n is 1; owning it hides its first child and lets Play load the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarSelection : MonoBehaviour {
	
	public GameObject[] CarArray;
	
	// Use this for initialization
	void Start () {
		
		
		Constants.currentCar=PlayerPrefs.GetInt("Constants.CurrentCar",0);
		// A stored 0 means nothing was saved yet, so car 1 is used.
		if(Constants.currentCar==0)
		{
			
			
			Constants.currentCar=1;
		}
		
		// All entries are hidden and only the match is shown, so a saved number above
		// CarArray.Length leaves none visible.
		for(int i=0;i<CarArray.Length;i++)
		{
			
			CarArray[i].SetActive(false);
			
			if(Constants.currentCar==i+1)
			{
				
				CarArray[i].SetActive(true);
				if(PlayerPrefs.GetInt("Car"+Constants.currentCar,0)==1)
				{
					
					CarArray[Constants.currentCar-1].transform.GetChild(0).gameObject.SetActive(false);
				}
				
			}	
			
			
			
			
			
		}
		

		
		// Passing the object's name lets each button take its own switch branch; any other name
		// falls to default.
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=> { OnClick(gameObject.name); });
		
	}
    /// <summary>
    /// Not used.
    /// </summary>
    static  Dictionary<string, int> kl;
    // Update is called once per frame
    void Update () {
		
	}
	
	
	void OnClick(string name)	{
		
		switch (name)
		{
		case "LeftButton":
			
			CarArray[Constants.currentCar-1].SetActive(false);
			Constants.currentCar--;
			// Wraps below the first car; with 5 cars, pressing Left on car 1 gives car 5.
			if(Constants.currentCar<1)
			{
				
				Constants.currentCar = CarArray.Length;
				
			}
			
			CarArray[Constants.currentCar-1].SetActive(true);
			
			
			PlayerPrefs.SetInt("Constants.CurrentCar", Constants.currentCar);	
			
			
			if(PlayerPrefs.GetInt("Car"+Constants.currentCar,0)==1)
			{
				
				CarArray[Constants.currentCar-1].transform.GetChild(0).gameObject.SetActive(false);
				
				
			}
			
			
			
			break;
			
		case "RightButton":
			
			CarArray[Constants.currentCar-1].SetActive(false);
			Constants.currentCar++;
			// Wraps above the last entry of CarArray to the first.
			if(Constants.currentCar>CarArray.Length)
			{
				
				Constants.currentCar = 1;
				
				
				
				
			}
			
			CarArray[Constants.currentCar-1].SetActive(true);
			
			
			PlayerPrefs.SetInt("Constants.CurrentCar", Constants.currentCar);	
			
			
			if(PlayerPrefs.GetInt("Car"+Constants.currentCar,0)==1)
			{
				
				
				CarArray[Constants.currentCar-1].transform.GetChild(0).gameObject.SetActive(false);
				
			}
			
			break;
			
		case "play":
			
			Play ();
			
			break;
			
		case "back":
			
			Back ();
			
			break;
			
			
		default:
			break;
			
		}
		
	}
	
	
	void left()
	{
		
		if(CarArray.Length <= 0)
		{
			for(int i=0;i<CarArray.Length;i++)
			{
				
				CarArray[i].SetActive(true);
				
			}	
			
		}
		
	}
	
	void right()
	{
		
		if(CarArray.Length >= 14)
		{
			
			
			for(int i=0;i>=CarArray.Length;i--)
			{
				
				CarArray[i].SetActive(true);
				
				
			}	
			
			
			
			
		}
		
	}
	
	
	void Play()
	{
		
		// Stops here for a car that is not owned, since the key reads 0 when unset.
		if(PlayerPrefs.GetInt("Car"+Constants.currentCar, 0)==0)
		{
			
			return;
			
			
		}
		
		
		// Removes the selection screen root; Back does the same without loading a scene.
		Destroy(GameObject.FindGameObjectWithTag("VahicleSelection").gameObject);
		
		
		
		Resources.UnloadUnusedAssets();
		Debug.LogError("play");
		Constants.scenetoload=1;
		
		
		
		Instantiate(Resources.Load("Menu/Loading"));
		
	}
	
	
	
	void Back()
	{
		
		Destroy(GameObject.FindGameObjectWithTag("VahicleSelection").gameObject);
		
		
		
		
	}
	
	
	
}

/*
 * Sets up and runs one level. Awake caches the on-foot camera and control roots and spawns the
 * level prefab. Start resets the shared Constants state, counts Enemy-tagged objects, applies
 * audio settings, loads ads and opens the tutorial or description popup. Public methods switch
 * play between on foot, car and helicopter by toggling the cached controls and cameras. They also
 * place the player and car at spawn points and count down wrecked enemies until the car is told
 * the level is complete.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Found at runtime rather than assigned: the first three in Awake, and hudMenu in Start.
	/// </summary>
	GameObject hudMenu, playerCam, carControll, playerControll;
	/// <summary>
	/// carCam serves both the car view and the helicopter view.
	/// </summary>
	public GameObject carCam, doorPosition, carSkid;
	public GameObject car;
	public GameObject heli, player;
	Vector3 carTransform, playerTransform;
	
	/// <summary>
	/// Cached in Start for the rate prompt's every-fifth-level test.
	/// </summary>
	int currentLevel;
	
	// Use this for initialization
	
	
	
	void Awake () {
		
		// GameObject.Find sees only active objects, so these are cached while active; the mode
		// switches later hide them and then reactivate them through these fields.
		playerCam = GameObject.Find("3rdPersonCamera").gameObject;
		carControll = GameObject.Find("CarControls").gameObject;
		playerControll = GameObject.Find("PlayerControls").gameObject;
		
		
		
		
		// The path is the level number appended to Levels/Level0, so level 3 loads Levels/Level03
		// and level 12 loads Levels/Level012. Spawning in Awake puts the level's enemies in the
		// scene before Start counts them.
		InitializeLevel();
		
	}
	void Start()
	{
		
		// Constants fields are static and survive scene loads, so each level start clears the
		// flags left by the previous run.
		Constants.isLevelComplete = false;
		Constants.isGameOver = false;
		Constants.isGamePause = false;
		Constants.isCameraAnimation = true;
		Constants.steeringInput = 0;
		Constants.reverseInput = 0;
		Constants.isWeaponPicked = false;
		Constants.GameStartTime = 0;
		Constants.healthStatus = new int[] {3,4,6,7};
		
		
		// Counted once here; UpdateEnemies counts down from this total.
		Constants.totalEnemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		
		hudMenu = GameObject.FindGameObjectWithTag("HudMenu").gameObject;
		
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 0);
		
		AudioListener.volume = 1;
		
		if(PlayerPrefs.GetInt("SoundStatus", 0) == 1)
			AudioListener.volume = 0;	
		
		
		LoadAds();
		// CheckForSound resets the volume to 1 and mutes only on MusicStatus, so it sets the final
		// volume over the SoundStatus check above.
		CheckForSound();
		
		// Runs after hudMenu is assigned, because the Description popup's Start calls
		// HideEveryThing.
		InstanstiateDescriptionPopup();
		
		
	}
	
	
	void Update(){
		
		
		
		
	}
	
	
	private void InitializeCar()
	{
		
		
		// Car number n loads Cars/Car0n; for example, car 2 loads Cars/Car02.
		Instantiate(Resources.Load("Cars/Car0"+Constants.currentCar));
		
	}
	
	private void InitializeLevel()
	{
		
		Instantiate(Resources.Load("Levels/Level0"+PlayerPrefs.GetInt("CurrentLevel", 0)));
		
		
	}
	
	
	/// <summary>
	/// Hard-coded spawn points for levels 1 to 15; other levels leave objects where they are. Called
	/// by CarPosition at start.
	/// </summary>
	public void SetSpawnPositions()
	{
		
		// Each case looks up Player and PlayerCar by tag, so both must exist when CarPosition
		// calls this. Levels 12 and 13 use the same placement.
		switch (PlayerPrefs.GetInt("CurrentLevel",0))
		{
			
			
		case 1: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-31.16f,0.33f,-13.32f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,0,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-31.15f,0.27f,4.16f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 2: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(219.16f,1.897f,-145.86f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,0,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(219.17f,2.21f,-128.01f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 3:GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(203.11f,25.481f,-178.3f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,93.17371f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(219.17f,2.69f,-128.01f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 4: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(110.5f,0.3f,14.71f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,178.0557f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(110f,0.719f,3.68f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,90,0);
			break;
		case 5: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-21.98595f,0.237f,225.19f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,5.046278f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-21.53519f,0.8f,248.42f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 6: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-165.88f,0.237f,248.98f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,-179.7455f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-165.43f,0.8f,246.52f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 7: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-96.15f,0.026f,272.91f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,-86.6665f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-230.38f,0.8f,245.52f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 8: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(249.43f,0.254f,-460.66f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,-1.756683f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(256.25f,0.96f,-448.0557f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 9: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-314.41f,0.252f,92.61f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,155.3805f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-317.27f,1.07f,86.93f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-90,0);
			break;
		case 10: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-152.85f,0.248f,-338.82f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,107.2926f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-149.31f,0.82f,-341.58f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,90,0);
			break;
		case 11: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-169.7909f,167.153f,-46.97946f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,38.43703f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-149.31f,0.82f,-341.58f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,90,0);
			break;
		case 12: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-189.29f,0.252f,-304.39f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,-129.146f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-192.59f,1.05f,-308.3f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,0,0);
			break;
		case 13: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-189.29f,0.252f,-304.39f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,-129.146f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-192.59f,1.05f,-308.3f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,0,0);
			break;
		case 14: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-20.85f,0.22f,201.68f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,148.5902f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(-19.32f,1.04f,196.57f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,99.17753f,0);
			break;
		case 15: GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(142.97f,0.19f,-191.892f);
			GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,-99.32391f,0);
			GameObject.FindGameObjectWithTag("PlayerCar").gameObject.transform.position = new Vector3(135.68f,0.79f,-197.002f);
			GameObject.FindGameObjectWithTag("PlayerCar").transform.eulerAngles = new Vector3(0,-179.4697f,0);
			break;
			
		default:
			break;
			
		}
		
		
	}
	
	
	private void ActivateCar()
	{
		
		// PlayerControls is still active here, so Find works; the cached carControll is used to
		// switch car controls on.
		GameObject.Find("PlayerControls").gameObject.SetActive(false);
		GameObject.Find("PoliceMan").SetActive(false);
		GameObject.Find("3rdPersonCamera").SetActive(false);
		
		
		carControll.SetActive(true);
		carCam.SetActive(true);
		
		carSkid.SetActive(true);
		
		Constants.isPlayermode = false;
		
		
	} 
	
	public void ActivateHelicopter()
	{
		
		// Replaces any inspector value with the scene object named Helicopter; ActivateHeliPlayer
		// later reads this field.
		heli = GameObject.Find("Helicopter");
		
		GameObject.Find("PlayerControls").gameObject.SetActive(false);
		GameObject.Find("PoliceMan").SetActive(false);
		GameObject.Find("3rdPersonCamera").SetActive(false);
		
		
		carControll.SetActive(false);
		carCam.SetActive(true);
		// carCam is reused for the helicopter view while the helicopter's splineMove component is
		// switched on; car controls stay off.
		heli.GetComponent<SWS.splineMove>().enabled = true;
		
		
		
		
		
	}
	
	public void ActivateHeliPlayer()
	{
		
		float x = heli.transform.position.x;
		float y = heli.transform.position.y;
		float z = heli.transform.position.z;
		
		carCam.SetActive(false);
		
		// Puts the player 1 unit along x and 2 units along z from the helicopter, at its height,
		// facing its yaw only. For example, a helicopter at (10, 50, 20) gives (11, 50, 22).
		player.transform.position = new Vector3(x+1,y,z+2);
		player.transform.eulerAngles = new Vector3(0,heli.transform.eulerAngles.y,0);
		
		
		
		player.SetActive(true);
		// Cached fields are needed here because these objects were deactivated and Find would not
		// return them.
		playerControll.SetActive(true);
		playerCam.SetActive(true);
		
		
		
		
		
		
	}
	
	
	public void ActivatePlayer()
	{
		
		
		// Places the player at the car's door marker, turned to the car's heading with pitch and
		// roll zeroed.
		player.transform.position = doorPosition.transform.position;
		player.transform.eulerAngles = new Vector3(0,car.transform.eulerAngles.y,0);
		player.SetActive(true);
		playerControll.SetActive(true);
		playerCam.SetActive(true);
		
		// Car controls, car camera and skid objects are switched off so only the on-foot set stays
		// live.
		carControll.SetActive(false);
		carCam.SetActive(false);
		
		carSkid.SetActive(false);
		
		
		
		
	}
	
	
	private void CheckForRateUs()	{
		// Shows while RateUsStatus is unset or 0 on levels divisible by 5, such as 5, 10 and 15; a
		// level of 0 also passes the modulo test.
		if (PlayerPrefs.GetInt ("RateUsStatus", 0) == 0 && currentLevel % 5 == 0) {
			Instantiate (Resources.Load ("Menu/RateUsMenu"));
		}
	}
	
	public void HideEveryThing()	{
		
		// The activeSelf checks make repeated hide or show calls do nothing.
		if (hudMenu.activeSelf) {
			hudMenu.SetActive (false);
		}
		
	}
	
	public void ShowEveryThing()	{
		
		if (!hudMenu.activeSelf) {
			hudMenu.SetActive (true);
		}
		
	}
	
	public void UpdateEnemies()
	{
		// With 3 enemies counted in Start, the third wreck brings this to 0 and passes the check
		// below.
		Constants.totalEnemies--;
		
		// Only after the last enemy is the level cleared.
		if(Constants.totalEnemies < 1)
		{
			
			// Only the car wrecks enemies; runs two seconds later on the car's MyCarControl.
			car.GetComponent<MyCarControl>().Invoke("GameComplete", 2f);
		}
		
		
	}
	
	private void LoadAds()
	{
		// Ads are requested once per level start, before the popup opens.
		AdsManager.LoadAllAds();
		
		
	}
	
	
	
	private void CheckForSound()
	{
		
		AudioListener.volume = 1;
		
		if(PlayerPrefs.GetInt("MusicStatus", 0) == 1)
			AudioListener.volume = 0;
		
		
		
	}
	
	private void InstanstiateDescriptionPopup()
	{
		
		// IntroStatus unset or 0 shows the tutorial and sets timeScale to 0, freezing play until
		// something restores it. Otherwise the description popup opens with time running.
		if(PlayerPrefs.GetInt("IntroStatus", 0)==0)
		{	
			Instantiate(Resources.Load("Tutorial01"));	
			Time.timeScale = 0f;
		}
		
		else
			Instantiate(Resources.Load("Description"));
		
		
	}
	
}

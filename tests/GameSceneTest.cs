using UnityEngine;

// The objects of a game scene that the scripts look up, named and tagged as the scene holds them:
// the policeman (PlayerBlazerWear, tagged Player, inside PoliceMan), the police car, the helicopter,
// the cameras, controls and HUD, and the GameManager.
public abstract class GameSceneTest : SceneTest
{
	protected GameManager manager;
	protected GameObject hud, policeMan, man, car, heli, carCam, doorPosition;

	protected void GameScene(int level = 1, bool firstRun = false)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetInt("IntroStatus", firstRun ? 0 : 1);
		Make("3rdPersonCamera");
		Make("CarControls");
		Make("PlayerControls");
		hud = Make("HudMenu", null, "HudMenu");
		policeMan = Make("PoliceMan");
		man = Make("PlayerBlazerWear", policeMan.transform, "Player");
		car = Make("PoliceCar", null, "PlayerCar");
		foreach (GameObject driver in new[] { man, car })
		{
			driver.AddComponent<Rigidbody>();
			driver.AddComponent<MyCarControl>();
		}
		doorPosition = Make("DoorPosition", car.transform);
		heli = Make("Helicopter");
		heli.AddComponent<SWS.splineMove>().enabled = false;
		carCam = Make("CarCamera");
		carCam.SetActive(false);
		manager = Make("GameManager", null, "GameManager").AddComponent<GameManager>();
		manager.car = car;
		manager.heli = heli;
		manager.player = policeMan;
		manager.carCam = carCam;
		manager.doorPosition = doorPosition;
		manager.carSkid = Make("CarSkid");
		Host.Frame();
	}
}

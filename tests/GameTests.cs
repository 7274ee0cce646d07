using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameStartTests : GameSceneTest
{
	[Fact]
	public void StartLoadsTheLevelResetsTheRoundPlacesThePlayerAndShowsTheTutorial()
	{
		GameObject level = Make("Level02");
		Make("Robber", level.transform, "Enemy");
		Make("Racer", level.transform, "Enemy");
		Host.Prefab("Levels/Level02", level);
		Make("Spawn").AddComponent<CarPosition>();
		PlayerPrefs.SetInt("MusicStatus", 1);
		Constants.isGameOver = true;
		GameScene(2, true);
		Assert.True(InScene("Level02(Clone)"));
		Assert.Equal(2, Constants.totalEnemies);
		Assert.False(Constants.isGameOver);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("Ad failed to load: No fill: no ad network is reachable", Host.Log);
		Assert.True(InScene("Tutorial01(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new Vector3(219.16f, 1.897f, -145.86f), man.transform.position);
		Assert.Equal(new Vector3(219.17f, 2.21f, -128.01f), car.transform.position);
		Assert.Equal(270, car.transform.eulerAngles.y);
	}

	[Fact]
	public void DescriptionShowsTheMissionAndGivesTheHudBackOnClick()
	{
		GameObject popup = Make("Description");
		popup.AddComponent<Description>();
		Host.Prefab("Description", popup);
		Text label = Make("Label", null, "DescriptionLabel").AddComponent<Text>();
		GameScene(3);
		Assert.Equal(Constants.DescriptionPerLevel[2], label.text);
		Assert.False(hud.activeSelf);
		Host.Run(0.5f);
		GameObject.Find("Description(Clone)").GetComponent<Description>().OnClick();
		Host.Frame();
		Assert.True(hud.activeSelf);
		Assert.InRange(Constants.GameStartTime, 0.51f, 0.53f);
		Assert.False(InScene("Description(Clone)"));

		var again = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Description"));
		Time.timeScale = 0.4f;
		again.GetComponent<Description>().SelfDestroy();
		Assert.Equal(1, Time.timeScale);
		Host.Run(2.9f);
		Assert.True(again);
		Host.Run(0.2f);
		Assert.False(again);
	}
}

public class HudTests : GameSceneTest
{
	void Hud()
	{
		GameScene();
		foreach (string name in new[] { "PauseButton", "CameraButton", "EnterCarDoor", "ExitCarDoor" })
			Button<HudMenuListener>(name, hud.transform);
		Host.Frame();
	}

	[Fact]
	public void ButtonsPauseOnceSwitchTheViewAndTheDriver()
	{
		Hud();
		CameraViews views = Make("MainCamera", null, "MainCamera").AddComponent<CameraViews>();
		views.viewPoints = new[] { Make("Behind").transform, Make("Front").transform };
		views.viewPoints[1].position = new Vector3(0, 2, 5);
		Click("CameraButton");
		Assert.Equal(new Vector3(0, 2, 5), views.transform.position);
		Click("CameraButton");
		Assert.Equal(new Vector3(0, 0, 0), views.transform.position);

		Click("EnterCarDoor");
		Assert.True(carCam.activeSelf);
		Assert.False(policeMan.activeSelf);
		Assert.False(Constants.isPlayermode);
		car.transform.eulerAngles = new Vector3(0, 90, 0);
		doorPosition.transform.position = new Vector3(3, 0, 1);
		Click("ExitCarDoor");
		Assert.True(policeMan.activeSelf);
		Assert.False(carCam.activeSelf);
		Assert.Equal(new Vector3(3, 0, 1), policeMan.transform.position);
		Assert.Equal(90, policeMan.transform.eulerAngles.y);

		Click("PauseButton");
		Click("PauseButton");
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Single(Roots(), "PauseMenu(Clone)");
	}

	[Fact]
	public void PauseIsRefusedOnceTheRoundIsOver()
	{
		Hud();
		Constants.isLevelComplete = true;
		Click("PauseButton");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("PauseMenu(Clone)", Roots());
	}
}

public class DrivingTests : GameSceneTest
{
	[Fact]
	public void TouchingThePoliceCarShowsTheDoorAndTheHelicopterFliesAndLands()
	{
		GameScene();
		GameObject door = Make("EnterCarDoor");
		door.SetActive(false);
		man.GetComponent<MyCarControl>().Door = door;
		man.SendMessage("OnCollisionEnter", new Collision(Make("PoliceCar")));
		Assert.True(door.activeSelf);

		heli.AddComponent<HelicopterControl>();
		car.SendMessage("OnTriggerEnter", Make("Trigger", null, "HeliTrigger").AddComponent<BoxCollider>());
		Assert.True(heli.GetComponent<SWS.splineMove>().enabled);
		Assert.True(carCam.activeSelf);
		Assert.False(policeMan.activeSelf);
		heli.transform.position = new Vector3(10, 50, 10);
		heli.transform.eulerAngles = new Vector3(0, 120, 0);
		heli.SendMessage("OnTriggerEnter", Make("Pad", null, "HeliPad").AddComponent<BoxCollider>());
		Assert.True(policeMan.activeSelf);
		Assert.False(carCam.activeSelf);
		Assert.Equal(new Vector3(11, 50, 12), policeMan.transform.position);
		Assert.Equal(120, policeMan.transform.eulerAngles.y, 3);
	}
}

public class EnemyTests : GameSceneTest
{
	GameObject Enemy(string name)
	{
		GameObject enemy = Make(name, null, "Enemy");
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<AIScript>();
		enemy.AddComponent<MakeMapObject>();
		EnemyHealthManager health = enemy.AddComponent<EnemyHealthManager>();
		health.destructionFactor = 0.5f;
		health.wheelsTransform = Make("Wheels", enemy.transform).transform;
		for (int i = 0; i < 4; i++) Make("Wheel", health.wheelsTransform);
		health.wheelColliderTransform = Make("WheelColliders", enemy.transform);
		Make("HealthBar", enemy.transform).AddComponent<Slider>().value = 1;
		return enemy;
	}

	// As a player does before ramming: the policeman walks into the police car and clicks its door.
	void EnterTheCar()
	{
		GameObject door = Button<HudMenuListener>("EnterCarDoor", hud.transform);
		door.SetActive(false);
		man.GetComponent<MyCarControl>().Door = door;
		man.SendMessage("OnCollisionEnter", new Collision(car));
		Host.Frame();
		Click("EnterCarDoor");
		Assert.False(policeMan.activeSelf);
	}

	void Ram(GameObject enemy, float speed)
	{
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
		enemy.SendMessage("OnCollisionEnter", new Collision(car));
	}

	[Fact]
	public void RammingWrecksTheEnemyAndClearsTheLevel()
	{
		GameObject enemy = Enemy("Robber");
		GameScene();
		EnterTheCar();
		Ram(enemy, 20);
		Assert.Equal(0.5f, enemy.GetComponentInChildren<Slider>().value);
		Ram(enemy, 20);
		Assert.False(enemy.GetComponent<AIScript>().enabled);
		Assert.Null(GameObject.Find("Wheel").transform.parent);
		Assert.Equal(-2, GameObject.Find("Wheel").GetComponent<Rigidbody>().velocity.x);
		Assert.False(InScene("WheelColliders"));
		Assert.Empty(MapController.mapObjects);
		Assert.Equal(0, Constants.totalEnemies);
		Host.Run(1.9f);
		Assert.False(InScene("LevelClearMenu(Clone)"));
		Host.Run(0.2f);
		Assert.True(InScene("LevelClearMenu(Clone)"));
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void OnlyAFasterRamDamagesAndOnlyTheLastWreckClearsTheLevel()
	{
		GameObject robber = Enemy("Robber");
		GameObject racer = Enemy("Racer");
		GameScene();
		EnterTheCar();
		racer.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
		Ram(racer, 20);
		Assert.Equal(1, racer.GetComponentInChildren<Slider>().value);
		Ram(robber, 20);
		Ram(robber, 20);
		Host.Run(3);
		Assert.Equal(1, Constants.totalEnemies);
		Assert.False(InScene("LevelClearMenu(Clone)"));
	}

	[Fact]
	public void MinimapIconsFollowTheCameraClampedToTheMapAndThePlayer()
	{
		GameScene();
		GameObject map = Make("Minimap");
		map.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
		map.transform.position = new Vector3(1000, 500, 0);
		MapController controller = map.AddComponent<MapController>();
		controller.targetPointers = Make("PlayerPointer", map.transform);
		controller.targetPointers.AddComponent<RectTransform>();
		Camera camera = Make("MapCamera", null, "MiniMap").AddComponent<Camera>();
		camera.orthographicSize = 100;
		camera.aspect = 1;
		GameObject near = Make("Near", null, "Enemy");
		near.transform.position = new Vector3(50, 0, 0);
		GameObject far = Make("Far", null, "Enemy");
		far.transform.position = new Vector3(500, 500, 0);
		foreach (GameObject marker in new[] { near, far }) marker.AddComponent<MakeMapObject>();
		Host.Frame();
		Image[] icons = MapController.mapObjects.Select(o => o.icon).ToArray();
		Assert.Equal(2, icons.Distinct().Count());
		Assert.Equal(new Vector3(1050, 500, 0), icons[0].transform.position);
		Assert.InRange(icons[1].transform.position.x, 1098.9f, 1099.1f);
		Assert.InRange(icons[1].transform.position.y, 598.9f, 599.1f);

		UnityEngine.Object.Destroy(near);
		Host.Frame();
		Assert.False(icons[0]);
		Assert.Single(MapController.mapObjects);
		Assert.Equal(1, Constants.totalEnemies);
	}
}

public class RoundTests : GameSceneTest
{
	GameObject bus;

	void BusMission()
	{
		GameScene();
		bus = Make("Bus");
		bus.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		bus.AddComponent<BombBlastMission>().BusFire = Make("BusFire", bus.transform);
		bus.GetComponent<BombBlastMission>().BusFire.SetActive(false);
		Host.Frame();
	}

	[Fact]
	public void ABombHitSetsTheBusOnFireAndFailsTheRound()
	{
		BusMission();
		bus.SendMessage("OnCollisionEnter", new Collision(Make("Bomb", null, "Bomb")));
		Host.Frame();
		Assert.True(InScene("ExplosionMobile(Clone)"));
		Assert.False(InScene("Bomb"));
		Assert.True(InScene("BusFire"));
		Assert.True(Constants.isGameOver);
		Host.Run(2);
		Assert.True(InScene("LevelFailedMenu(Clone)"));
	}

	[Fact]
	public void TheBusStoppedNearThePlayerClearsTheLevelInSlowMotion()
	{
		BusMission();
		bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
		bus.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(Constants.isLevelComplete);
		Assert.True(InScene("LevelClearMenu(Clone)"));
	}

	[Fact]
	public void ClearAndFailMenusSaveTheLevelsStars()
	{
		foreach (string menu in new[] { "LevelClearMenu", "LevelFailedMenu" })
		{
			GameObject prefab = Make(menu);
			prefab.AddComponent<RatingManager>();
			Host.Prefab("Menu/" + menu, prefab);
		}
		GameScene(4);
		GameObject stoppedBus = Make("Bus");
		stoppedBus.AddComponent<Rigidbody>();
		BoxCollider front = Make("Front", stoppedBus.transform, "BusFront").AddComponent<BoxCollider>();
		// The car stays stopped at the bus front, which the physics engine reports every frame.
		for (float t = 0; t < 4.2f; t += 0.02f)
		{
			car.SendMessage("OnTriggerStay", front);
			Host.Frame();
		}
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Constants.isLevelComplete);
		Assert.Single(Roots(), "LevelClearMenu(Clone)");
		Assert.Equal(3, MyPlayerPrefs.GetIntArray("starsPerLevel", null)[3]);

		// Failing the cleared level later keeps its stars.
		car.GetComponent<MyCarControl>().GameOver();
		Host.Run(1.9f);
		Assert.False(InScene("LevelFailedMenu(Clone)"));
		Host.Run(0.2f);
		Assert.True(InScene("LevelFailedMenu(Clone)"));
		Assert.Equal(3, MyPlayerPrefs.GetIntArray("starsPerLevel", null)[3]);
	}
}

public class SteeringTests : SceneTest
{
	// A wheel at screen point (220, 220): the camera maps world units to pixels round the screen's centre.
	Steering Wheel()
	{
		Camera camera = Make("UICamera").AddComponent<Camera>();
		camera.orthographicSize = 360;
		GameObject wheel = Make("Wheel", Make("SteeringWheel").transform);
		wheel.transform.position = new Vector3(-420, -140, 0);
		Steering steering = wheel.AddComponent<Steering>();
		steering.cam = camera;
		steering.maximumAngle = 60;
		Host.Frame();
		return steering;
	}

	[Fact]
	public void TheWheelTurnsWithTheMouseClampedAndReturnsToCentre()
	{
		Steering steering = Wheel();
		Host.Axes["Horizontal"] = 0.5f;
		Host.MousePosition = new Vector3(220, 400, 0);
		Host.MouseDown = true;
		Host.Frame();
		Host.MousePosition = new Vector3(400, 220, 0);
		Host.Frame();
		Assert.Equal(-60, steering.GetAngle());
		Assert.Equal(300, steering.transform.localEulerAngles.z);
		Assert.Equal(0.5f, Constants.steeringInput);
		Host.MouseUp = true;
		Host.Run(0.1f);
		Assert.InRange(steering.GetAngle(), -59, -1);
		Host.Run(0.3f);
		Assert.Equal(0, steering.GetAngle());
	}

	[Fact]
	public void OnAndroidATouchSetsTheSteeringAndTheOtherSchemeHides()
	{
		Host.Platform = RuntimePlatform.Android;
		Wheel();
		Host.Touches.Add(new Touch { fingerId = 3, position = new Vector2(220, 400), phase = TouchPhase.Began });
		Host.Frame();
		Host.Touches.Add(new Touch { fingerId = 3, position = new Vector2(400, 220), phase = TouchPhase.Moved });
		Host.Frame();
		Assert.Equal(1, Constants.steeringInput);

		PlayerPrefs.SetInt("SteeringType", 1);
		Assert.False(Wheel().transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void ArrowsRampTheSteeringAndReturnItToCentre()
	{
		GameObject arrows = Make("Arrows");
		GameObject left = Make("LeftArrow", arrows.transform);
		left.AddComponent<ArrowSteering>();
		Make("RightArrow", arrows.transform).AddComponent<ArrowSteering>();
		Host.Frame();
		left.SendMessage("OnPress", true);
		Host.Run(0.3f);
		Assert.InRange(Constants.steeringInput, -0.7f, -0.5f);
		Host.Run(0.3f);
		Assert.Equal(-1, Constants.steeringInput);
		left.SendMessage("OnPress", false);
		Host.Run(0.2f);
		Assert.Equal(0, Constants.steeringInput);

		PlayerPrefs.SetInt("SteeringType", 2);
		Make("LeftArrow", Make("OtherArrows").transform).AddComponent<ArrowSteering>();
		Host.Frame();
		Assert.False(InScene("OtherArrows"));
	}
}

public class ComboAndEffectsTests : SceneTest
{
	[Fact]
	public void ComboFiresOnlyOnAnEmptyCooldownThatDrainsOverTenSeconds()
	{
		GameObject button = Make("Combo");
		ButtonHandler handler = button.AddComponent<ButtonHandler>();
		ComboButton combo = button.AddComponent<ComboButton>();
		combo.comboRefill = Make("Refill", button.transform).AddComponent<Image>();
		combo.comboRefill.fillAmount = 0;
		Host.Frame();
		combo.Press();
		Assert.True(handler.pressed);
		combo.Release();
		Assert.False(handler.pressed);
		Host.Run(5);
		combo.Press();
		Assert.False(handler.pressed);
		Assert.InRange(combo.comboRefill.fillAmount, 0.49f, 0.51f);
		Host.Run(5.1f);
		combo.Press();
		Assert.True(handler.pressed);
		Assert.Equal(1, combo.comboRefill.fillAmount);
	}

	[Fact]
	public void LightsBlinkBarsSpinObjectsGoAndSoundsPlay()
	{
		LightsOn siren = Make("Siren").AddComponent<LightsOn>();
		siren.light1 = Make("Red").AddComponent<Light>().gameObject;
		siren.light2 = Make("Blue").AddComponent<Light>().gameObject;
		RotatingBar bar = Make("Bar").AddComponent<RotatingBar>();
		bar.speed = 90;
		bar.y = 1;
		Make("Smoke").AddComponent<AutoDestruction>();
		SoundManager sounds = Make("Sounds").AddComponent<SoundManager>();
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.collision = new AudioClip { name = "crash" };
		sounds.winningSound = new AudioClip { name = "win" };
		sounds.failSound = new AudioClip { name = "fail" };
		Host.Frame();
		Assert.Equal(0, siren.light2.GetComponent<Light>().intensity);
		Host.Run(0.3f);
		Assert.Equal(1.5f, siren.light2.GetComponent<Light>().intensity);
		Host.Run(0.22f);
		Assert.Equal(0, siren.light1.GetComponent<Light>().intensity);
		Assert.InRange(bar.transform.eulerAngles.y, 47, 49);
		Assert.True(InScene("Smoke"));
		Host.Run(1.5f);
		Assert.False(InScene("Smoke"));

		foreach (string cue in new[] { "PlayCollisionAudio", "PlayWinningAudio", "PlayFailAudio" }) sounds.SendMessage(cue);
		Assert.Equal(new[] { "PlayOneShot crash", "PlayOneShot win", "PlayOneShot fail" }, Host.Log.Where(line => line.StartsWith("PlayOneShot")));
	}
}

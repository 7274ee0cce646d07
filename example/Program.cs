// The start: does the engine's part for the main menu scene, and no more. It builds the scene as the
// scene file would, gives Resources the AdsManager prefab, runs frames, then clicks the buttons named on
// the command line in turn and prints what happened after each click.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		Host.Reset();
		var adsManager = new GameObject("AdsManager") { tag = "AdsManager" };
		adsManager.AddComponent<AdsManager>();
		Host.Prefab("AdsManager", adsManager);

		var mainMenu = new GameObject("MainMenu") { tag = "MainMenu" };
		foreach (string name in new[] { "PlayButton", "RateUsButton", "MoreAppsButton", "SoundButton" })
		{
			var button = new GameObject(name);
			button.transform.SetParent(mainMenu.transform);
			button.AddComponent<Image>().sprite = new Sprite { name = name + "Image" };
			button.AddComponent<Button>().spriteState = new SpriteState { pressedSprite = new Sprite { name = name + "Pressed" } };
			button.AddComponent<MainMenuListener>();
		}
		new GameObject("StartGame").AddComponent<StartGame>();
		Host.Frame();
		Report("start");

		foreach (string name in args)
		{
			GameObject button = GameObject.Find(name);
			if (button == null)
			{
				Console.WriteLine("no button " + name + " on the screen");
				continue;
			}
			button.GetComponent<Button>().onClick.Invoke();
			Host.Frame();
			Report("click " + name);
		}
	}

	static int logShown, urlsShown;

	static void Report(string step)
	{
		Console.WriteLine("== " + step);
		foreach (string line in Host.Log.Skip(logShown)) Console.WriteLine("log: " + line);
		foreach (string url in Host.Urls.Skip(urlsShown)) Console.WriteLine("url opened: " + url);
		logShown = Host.Log.Count;
		urlsShown = Host.Urls.Count;
		Console.WriteLine("sound paused: " + AudioListener.pause);
		Console.WriteLine("scene: " + string.Join(", ", Host.Roots.Select(o => o.name)));
	}
}

using UnityEngine;

/// <summary>
/// State shared by the scripts: the round's flags and inputs, the chosen level, car and scene, the
/// stars and mission texts of the 20 levels, and the cross-promotion banners.
/// </summary>
public static class Constants
{
	public static bool isLevelComplete, isGameOver, isGamePause, isCameraAnimation, isWeaponPicked;
	// The round starts with the policeman on foot.
	public static bool isPlayermode = true;
	public static float steeringInput, reverseInput, GameStartTime;
	public static int totalEnemies, selectedLevel, scenetoload, currentCar;
	public static int[] healthStatus;
	public static int[] starsPerLevel = new int[20];
	public static string[] DescriptionPerLevel =
	{
		"Chase the getaway car and wreck it before it escapes.",
		"Stop the street racers tearing through the city.",
		"Find the stolen car and ram it off the road.",
		"Wreck the smugglers' cars before they reach the harbour.",
		"Catch the robbers fleeing the bank.",
		"Stop the gang cars circling the park.",
		"Chase down the hit-and-run driver.",
		"Wreck the convoy of stolen trucks.",
		"Stop the kidnappers before they leave town.",
		"Break up the road block the gang has set.",
		"Take the helicopter and land where the gang hides.",
		"Wreck every car of the drug dealers.",
		"Stop the armed robbers on the highway.",
		"Chase the escaped prisoners' van.",
		"Stop the bus before the bomb goes off.",
		"Wreck the cars racing through the market.",
		"Catch the thieves who robbed the jeweller.",
		"Stop the gang leader's armoured car.",
		"Clear the streets of the rioting gang.",
		"Bring down the whole gang, car by car."
	};
	public static Sprite MenuAdsSprite, SubmenuSprite, QuitAdsSprite;
	// The studio's store page, until the cross-promotion names another game.
	public static string CrossPromotionGameUrl = "market://search?q=pub:Example+Studio";
}

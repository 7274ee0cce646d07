using UnityEngine;
using GoogleMobileAds.Api;
using CrossPromotion;

/// <summary>
/// On the AdsManager-tagged prefab: lives on across scene loads, requests the game's ads and the
/// studio's cross-promotion banners.
/// </summary>
public class AdsManager : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}

	public static void LoadAllAds()
	{
		InterstitialAd interstitial = new InterstitialAd("interstitial");
		interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Ad failed to load: " + args.Message);
	}

	// Where a promotion is available, its banners and game replace the ones kept in Constants.
	public void LoadMyCrossPromotionAds()
	{
		Promotion promotion = CrossPromotionService.RequestPromotion();
		if (promotion == null)
			return;
		Constants.MenuAdsSprite = promotion.menuSprite;
		Constants.SubmenuSprite = promotion.submenuSprite;
		Constants.QuitAdsSprite = promotion.quitSprite;
		Constants.CrossPromotionGameUrl = promotion.gameUrl;
	}
}

using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void BannersShowThePromotionOrHideAndAClickOpensThePromotedGame()
	{
		Make("AdsManager", null, "AdsManager").AddComponent<AdsManager>();
		Constants.MenuAdsSprite = new Sprite();
		foreach (string name in new[] { "MenuAds", "SubMenuBanner", "QuitMenuAd" })
			Button<MyCrossPromotion>(name, Make(name + "Panel").transform);
		GameObject subMenuPanel = GameObject.Find("SubMenuBannerPanel");
		Host.Frame();
		Assert.Same(Constants.MenuAdsSprite, GameObject.Find("MenuAds").GetComponent<Image>().sprite);
		Assert.False(subMenuPanel.activeSelf);
		Assert.False(GameObject.Find("QuitMenuAd").GetComponent<Image>().enabled);
		Click("MenuAds");
		Assert.Equal(new[] { Constants.CrossPromotionGameUrl }, Host.Urls);
		Assert.Contains("Flurry event MenuIconClicked", Host.Log);
		Assert.Contains("Cross-promotion: no promotion available", Host.Log);
	}

	[Fact]
	public void AFailedAdLoadIsReportedWithItsMessage()
	{
		AdsManager.LoadAllAds();
		Assert.Contains("Ad failed to load: No fill: no ad network is reachable", Host.Log);
	}

	[Fact]
	public void OnlyTheValidSkuIsBoughtFinishedAndReported()
	{
		var ad = new InterstitialAd("interstitial");
		ad.SetInAppPurchaseHandler(new GoogleMobileAdsDemoHandler());
		GoogleMobileAdsDemoScript.OutputMessage = null;
		Assert.Null(ad.Purchase("android.test.Purchased"));
		Assert.Null(GoogleMobileAdsDemoScript.OutputMessage);
		Assert.True(ad.Purchase("android.test.purchased").Finished);
		Assert.Equal("Purchase Succeeded! Credit user here.", GoogleMobileAdsDemoScript.OutputMessage);
	}
}

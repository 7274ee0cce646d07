/*
 * Drives the cross-promotion banners. By GameObject name, Start shows a stored sprite from
 * Constants. A click opens the promoted game's URL, logs an analytics event and asks the ads
 * manager to load promotion ads again.
 */
using UnityEngine;
using UnityEngine.UI;
using Analytics;

public class MyCrossPromotion : MonoBehaviour {

	private Button thisButton;
	// Use this for initialization
	void Start () 
	{
		GetComponent<Button>().onClick.AddListener(() => {
			OnClick(gameObject.name);
		});

		// If MenuAds or SubMenuBanner has no stored sprite, the chain falls through to the final
		// else and the parent object is deactivated, whereas QuitMenuAd only hides its Image.
		if(gameObject.name=="MenuAds" && Constants.MenuAdsSprite!=null)
		{
			GetComponent<Image>().sprite=Constants.MenuAdsSprite;
		}
		else if(gameObject.name=="SubMenuBanner" && Constants.SubmenuSprite!=null)
		{
			GetComponent<Image>().sprite=Constants.SubmenuSprite;
		}
		else if(gameObject.name=="QuitMenuAd")
		{
			if(Constants.QuitAdsSprite!=null)
			{
				GetComponent<Image>().sprite=Constants.QuitAdsSprite;
			}
			else
			{
				GetComponent<Image>().enabled=false;
			}
		}
		else
		{
			transform.parent.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetMenuAdsImage()
	{
		GetComponent<Image>().sprite=Constants.MenuAdsSprite;
	}

	void OnClick(string name)
	{
		switch(name)
		{
		case "MenuAds":
			Application.OpenURL(Constants.CrossPromotionGameUrl.ToString());
			Analytics.MonoSingleton<Flurry>.Instance.LogEvent("MenuIconClicked");
			// Each promotion click ends by reloading promotion ads through the object tagged
			// AdsManager.
			GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().LoadMyCrossPromotionAds();
			break;
		case "SubMenuBanner":
			Application.OpenURL(Constants.CrossPromotionGameUrl.ToString());
			Analytics.MonoSingleton<Flurry>.Instance.LogEvent("SubmenuIconClicked");
			GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().LoadMyCrossPromotionAds();
			break;
		case "QuitMenuAd":
			Application.OpenURL(Constants.CrossPromotionGameUrl.ToString());
			Analytics.MonoSingleton<Flurry>.Instance.LogEvent("QuickAdClicked");
			GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>().LoadMyCrossPromotionAds();
			break;
		case "NextButton":
			break;
		default :
			break;
		}
	}

	void EnableMenuAds()
	{

	}
}

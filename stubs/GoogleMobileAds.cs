// Stand-in for the Google Mobile Ads plug-in (ad and billing service). No ad network is here, so every
// ad request fails with a message; no purchase is ever made but by a test's own call to Purchase. The
// event arguments are the project's own, in src/GoogleMobileAds/Api/AdFailedToLoadEventArgs.cs.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		IInAppPurchaseHandler purchaseHandler;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			if (OnAdFailedToLoad != null)
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill: no ad network is reachable" });
		}

		public void SetInAppPurchaseHandler(IInAppPurchaseHandler handler) { purchaseHandler = handler; }

		// A test's own purchase: the handler is asked whether the SKU is valid, and only a valid one is
		// bought and handed to it. Null when nothing was bought.
		public PurchaseResult Purchase(string sku)
		{
			if (purchaseHandler == null || !purchaseHandler.IsValidPurchase(sku)) return null;
			var result = new PurchaseResult { ProductId = sku };
			purchaseHandler.OnInAppPurchaseFinished(result);
			return result;
		}
	}
}

namespace GoogleMobileAds.Common
{
	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}

	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}

	public class PurchaseResult : IInAppPurchaseResult
	{
		public string ProductId;
		public bool Finished { get; private set; }
		public void FinishPurchase() { Finished = true; }
	}
}

// The plug-in's demo script, whose message the purchase handler sets.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static string OutputMessage;
}

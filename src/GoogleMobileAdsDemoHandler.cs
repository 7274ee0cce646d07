/*
 * Answers in-app purchase callbacks: a SKU counts as valid only if it exactly matches an entry in
 * validSkus, and a finished purchase is completed and announced through the static OutputMessage
 * of GoogleMobileAdsDemoScript.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type) { }
}


public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
    private readonly string[] validSkus =
    { "android.test.purchased"
    };

    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        result.FinishPurchase();
        GoogleMobileAdsDemoScript.OutputMessage =
            "Purchase Succeeded! Credit user here.";
    }

    /// <summary>
    /// Linear scan of validSkus; a null sku matches nothing and yields false.
    /// </summary>
    public bool IsValidPurchase(string sku)
    {
        foreach (string s in validSkus)
        {
            if (sku == s)
            {
                return true;
            }
        }

        return false;
    }

    public string AndroidPublicKey
    {
        get { return null; }
    }
}

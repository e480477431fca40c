/*
 * Hooks the app supplies for in-app purchases: an Android public key, a per-SKU validity check,
 * and a callback receiving a finishable result.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        string AndroidPublicKey { get; }

        bool IsValidPurchase(string sku);

        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }
}

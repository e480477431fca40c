// Stand-in for the ad service's interstitial client: no ad network is reached. Loading makes an ad
// ready, showing prints it and uses it up, and no in-app purchase is ever reported.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;
        IInAppPurchaseListener purchaseListener;

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(Api.AdRequest request) => loaded = adUnitId != null;

        public bool IsLoaded() => loaded;

        public void ShowInterstitial()
        {
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }

        public void DestroyInterstitial() => loaded = false;

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) => purchaseListener = listener;
    }
}

using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// On the AdsManager prefab that StartGame makes once. It lives across level loads and answers the
/// RequestInterstitial and ShowInterstitial messages.
/// </summary>
public class AdsManager : MonoBehaviour {

	public string adUnitId;
	private IGoogleMobileAdsInterstitialClient interstitial;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	void RequestInterstitial () {
		interstitial = new GoogleMobileAds.InterstitialClient();
		interstitial.CreateInterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	void ShowInterstitial () {
		if (interstitial != null && interstitial.IsLoaded()) {
			interstitial.ShowInterstitial();
		}
	}
}

// Stand-in for the ad network's interstitial client: fetches and draws no ad.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common;

internal class AdNetworkInterstitialClient : IGoogleMobileAdsInterstitialClient
{
	private string adUnitId;
	private bool loaded;

	public void CreateInterstitialAd (string adUnitId) => this.adUnitId = adUnitId;

	public void LoadAd (AdRequest request)
	{
		// Loaded at once here; the real client fetches the ad asynchronously.
		loaded = true;
		Console.WriteLine ("Interstitial ad loaded for unit " + adUnitId);
	}

	public bool IsLoaded () => loaded;

	public void ShowInterstitial () => Console.WriteLine ("Interstitial ad shown for unit " + adUnitId);

	public void DestroyInterstitial () => loaded = false;
}

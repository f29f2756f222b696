/*
 * Builds an interstitial client bound to the InterstitialAdUnitId unit, then asks it to load an ad
 * with an empty request.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class Banner
{
	public static string InterstitialAdUnitId = "INTERSTITIAL_AD_UNIT_ID";

	public static void createInstertialAd ()
	{
		IGoogleMobileAdsInterstitialClient interstitial = new AdNetworkInterstitialClient ();
		interstitial.CreateInterstitialAd (InterstitialAdUnitId);
		interstitial.LoadAd (new AdRequest ());
	}
}

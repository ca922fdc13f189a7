using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This is the interstitial contract per platform. It has no hide step, and IsLoaded lets
    /// callers check for a loaded ad before calling ShowInterstitial.
    /// </summary>
    interface IGoogleMobileAdsInterstitialClient
    {
		/// <summary>
		/// Creates the interstitial ad.
		/// </summary>
		/// <param name='adUnitId'>
		/// The ad unit ID of the interstitial ad.
		/// </param>
        void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Loads the interstitial ad.
		/// </summary>
		/// <param name='request'>
		/// An <a
		/// href="google_mobile_ads/class_google_mobile_ads_1_1_api_1_1_ad_request"><c>AdRequest</c></a>
		/// containing targeting information for the <a
		/// href="google_mobile_ads/class_google_mobile_ads_1_1_api_1_1_interstitial"><c>Interstitial</c></a>
		/// to receive.
		/// </param>
        void LoadAd(AdRequest request);

		/// <summary>
		/// Gets a value indicating whether this instance is interstitial loaded.
		/// </summary>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// to determine if the interstitial ad has been loaded.
		/// </returns>
        bool IsLoaded();

		/// <summary>
		/// Shows the interstitial. 
		/// </summary> 
        void ShowInterstitial();

		/// <summary>
		/// Destroys the interstitial ad.
		/// </summary>
        void DestroyInterstitial();
    }
}

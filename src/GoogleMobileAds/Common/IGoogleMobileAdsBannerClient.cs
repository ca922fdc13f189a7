using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This is the banner contract per platform. A view is created for one ad unit, size and Top or
    /// Bottom position, then loaded, shown, hidden or destroyed through the same client.
    /// </summary>
    interface IGoogleMobileAdsBannerClient
    {
		/// <summary>
		/// Creates the banner view.
		/// </summary>
		/// <param name='adUnitId'>
		/// The ad unit ID associated with the banner view.
		/// </param>
		/// <param name='adSize'>
		/// The size of the banner view..
		/// </param>
		/// <param name='position'>
		/// The position of the banner view.
		/// </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Loads the ad.
		/// </summary>
		/// <param name='request'>
		/// An <a
		/// href="google_mobile_ads/class_google_mobile_ads_1_1_api_1_1_ad_request"><c>AdRequest</c></a>
		/// containing targeting information for the <a
		/// href="google_mobile_ads/class_google_mobile_ads_1_1_api_1_1_b_ad_g_banner_ad"><c>BannerAd</c></a> to receive.
		/// </param>
        void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner view.
		/// </summary>
        void ShowBannerView();

		/// <summary>
		/// Hides the banner view.
		/// </summary>
        void HideBannerView();

		/// <summary>
		/// Destroys the banner view.
		/// </summary>
        void DestroyBannerView();
    }
}

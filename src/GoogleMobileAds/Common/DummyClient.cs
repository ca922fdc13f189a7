/*
 * Stands in as both a banner and an interstitial client: every call is ignored and the listener is
 * never stored, so no ad events are raised.
 */
namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    internal class DummyClient
      : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
        // Constructor
        public DummyClient(IAdListener listener) {
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
        }

        public void LoadAd(AdRequest request) {
        }

        public void ShowBannerView() {
        }

        public void HideBannerView() {
        }

        public void DestroyBannerView() {
        }

        public void CreateInterstitialAd(string adUnitId) {
        }

        /// <summary>
        /// Reporting loaded lets callers go on to ShowInterstitial, which then does nothing.
        /// </summary>
        public bool IsLoaded() {
            // Make sure video ads test can act as if it's always loaded
            return true;
        }

        public void ShowInterstitial() {
        }

        public void DestroyInterstitial() {
        }
    }
}

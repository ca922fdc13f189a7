namespace GoogleMobileAds {
    using GoogleMobileAds.Common;

    using UnityEngine;

    internal class GoogleMobileAdsClientFactory {

        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(
                IAdListener listener) {
#if UNITY_ANDROID
            return new GoogleMobileAds.Android.AndroidBannerClient(listener);
#else
            return new DummyClient(listener);
#endif
        }

        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(
                    IAdListener listener) {
#if UNITY_ANDROID
            return new GoogleMobileAds.Android.AndroidInterstitialClient(listener);
#else
            return new DummyClient(listener);
#endif
        }
    }
}

/*
 * Declares six ad lifecycle notifications: loaded, failed with a message, opened, closing, closed
 * and left application.
 */
namespace GoogleMobileAds.Common
{
    interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}

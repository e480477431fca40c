/*
 * Ad lifecycle notifications: loaded, failed with a message, opened, closing, closed, and left the
 * application.
 */
namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosed();

        void FireAdClosing();

        void FireAdLeftApplication();
    }
}

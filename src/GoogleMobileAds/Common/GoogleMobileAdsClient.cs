using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Internal, so only code in this assembly can implement or call these members.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID for Banner.</param>
        /// <param name="adSize">Ad size for the desired banner.</param>
        /// <param name="position">Position on the screen where the banner should be anchored.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Request containing targeting information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        ///  Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy banner.
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// Declares LoadAd(AdRequest) just as the banner client does. A class implementing both shares
    /// one LoadAd unless one is implemented explicitly.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID for interstitial ad.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the interstitial ad.
        /// </summary>
        /// <param name="request">Request containing targeting information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if the interstitial ad has been loaded.
        /// </summary>
        /// <returns><c>true</c>, if loaded was ised, <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroy the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }


    internal interface IAdListener
    {
        void FireAdLoaded();

        /// <summary>
        /// Only the failure notification carries data, as a message string. The other five take no
        /// arguments.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}

#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     IGoogleMobileAdsBannerClient provides an interface that can be used by
    ///     platform-specific parts of the SDK to handle the instantiation and control of native ad
    ///     objects in the Google Mobile Ads Admob SDK.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        ///     Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit Id.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        ///     Loads a banner ad.
        /// </summary>
        /// <param name="request">Ad request object.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        ///     Shows banner ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        ///     Hides banner ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        ///     Destroys banner ad.
        /// </summary>
        void DestroyBannerView();
    }
}

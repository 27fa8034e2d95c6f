#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     IGoogleMobileAdsInterstitialClient provides an interface that can be used by
    ///     platform-specific parts of the SDK to handle the instantiation and control of native
    ///     interstitial ad objects in the Google Mobile Ads Admob SDK.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        ///     Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit Id.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        ///     Loads an interstitial ad.
        /// </summary>
        /// <param name="request">Ad request object.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        ///     Returns a value indicating whether an interstitial ad has been successfully loaded.
        /// </summary>
        /// <returns><c>true</c> if interstitial ad is loaded; otherwise returns <c>false</c>.</returns>
        bool IsLoaded();

        /// <summary>
        ///     Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        ///     Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        #region InApp Purchase

        /// <summary>
        ///     Sets some purchase params.
        /// </summary>
        /// <param name="listener">In-App purchase listener.</param>
        /// <param name="androidPublicKey">In-App purchase android public key.</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);

        #endregion
    }

    /// <summary>
    ///     Handles In-game purchase events.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        ///     Called when an InApp purchase has finished.
        /// </summary>
        /// <param name="result">Result object which contains info about the finished purchase.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called to ask whether the purchase of the given SKU may go ahead.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}

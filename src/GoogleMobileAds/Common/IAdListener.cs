namespace GoogleMobileAds.Common
{
    /// <summary>
    ///     IAdListener receives events related to lifetime events for an ad. Platform-specific
    ///     parts of the SDK will provide implementations of this interface for consumption by generic
    ///     code.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        ///     Called when an ad request has successfully loaded an ad.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        ///     Called when an ad request failed to load an ad.
        /// </summary>
        /// <param name="message">The description of the error.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        ///     Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        ///     Called when an ad is about to return to the application after a click.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        ///     Called when the user is about to return to the application after
        ///     clicking on an ad.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        ///     Called when an ad leaves the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}

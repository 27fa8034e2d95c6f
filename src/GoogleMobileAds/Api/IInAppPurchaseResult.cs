namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Result object that encapsulates an in-app purchase that needs finishing
	/// as well as useful information about this purchase
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Product Id of this in-app purchase. This is often
		/// also known as the SKU
		/// 
		/// In case of a Google in-app purchase, this sku is actually
		/// queried from Google from within the ad auction loader
		/// since we can't retrieve it from the DoubleClick backend.
		/// </summary>
		string ProductId { get; } 

		/// <summary>
		/// For iTunes In App Purchases, this method verifies the purchase. 
		/// After you're done processing this in-app purchase call finish to complete it.
		/// </summary>
		void FinishPurchase();
	}
}

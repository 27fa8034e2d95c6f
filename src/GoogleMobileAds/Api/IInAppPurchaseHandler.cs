namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Encapsulates all required business logic to complete the lifecycle
	/// of an in-app purchase.  
	/// </summary>
	public interface IInAppPurchaseHandler
	{
		/// <summary>
		/// Provide your Android Public key here. Google Mobile Ads uses this to validate
		/// Google ad network's in-app purchases.
		/// 
		/// Get your public Android key from your Google Wallet Merchant's account
		/// Find under "Edit Profile" of your merchant account. Remember to keep
		/// your key secret.  Example string:
		/// "YOUR_ANDROID_PUBLIC_KEY".
		/// 
		/// </summary>
		string AndroidPublicKey{ get; }
		
		/// <summary>
		/// Returns whether or not to allow the purchase of the given SKU.
		/// 
		/// If true, then the purchase will go thru, otherwise it will be rejected.
		/// </summary>
		bool IsValidPurchase (string sku);
		
		/// <summary>
		/// Called when an in-app purchase has completed and needs to be finished.
		/// 1) Before consideriung the purchase, verify that "IsVerifiedPurchase()" on result is true,
		/// and in addition, verify that the SKU or ProductId actually exists.
		/// 2) Call "FinishPurchase" on result once you are completed processing this purchase.
		/// </summary>
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
	}
}

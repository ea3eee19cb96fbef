namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Completed results are acknowledged by calling FinishPurchase on the IInAppPurchaseResult.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		// Processes a completed in-app purchase.
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		// Returns whether the purchase is valid.
		bool IsValidPurchase(string sku);

		// Returns the Google Play public key for server side verification.
		string AndroidPublicKey { get; }
	}
}

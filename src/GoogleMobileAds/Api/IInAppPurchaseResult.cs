namespace GoogleMobileAds.Api
{
	// Represents the result of a default in-app purchase.
	public interface IInAppPurchaseResult
	{
		// The product id.
		string ProductId { get; }

		// Sets the purchase as verified and acknowledges receipt.
		void FinishPurchase();
	}
}

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// A custom purchase is settled by passing one PurchaseResolutionType to RecordResolution.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		// The product id.
		string ProductId { get; }

		// Records the resolution of this purchase.
		void RecordResolution(PurchaseResolutionType resolution);
	}
}

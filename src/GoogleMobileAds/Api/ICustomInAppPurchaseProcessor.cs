namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Implement this to handle purchases yourself, reporting each outcome through
	/// RecordResolution.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		//Processes the given custom in-app purchase.
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}

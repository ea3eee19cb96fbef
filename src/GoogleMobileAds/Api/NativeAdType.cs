namespace GoogleMobileAds.Api
{
	/// <summary>
	/// This enum contains all implemented native ad formats and is only for internal use.
	/// </summary>
	public enum NativeAdType
	{
		// An ad that contains multiple assets defined by the developer.
		CustomTemplate = 0,
	}
}

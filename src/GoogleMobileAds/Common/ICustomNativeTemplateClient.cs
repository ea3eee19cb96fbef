using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Wraps one custom native ad. Its asset names are the keys for text, image and click calls.
	/// </summary>
	internal interface ICustomNativeTemplateClient
	{
		// Returns the template id of this custom native ad.
		string GetTemplateId();
		
		// Returns the raw image bytes stored for the given key.
		byte[] GetImageByteArray(string key);
		
		// Retrieves a list of available template assets for the given ad.
		List<string> GetAvailableAssetNames();

		// Returns the value for given key
		string GetText(string key);

		// Performs a click action on the provided asset for this ad.
		void PerformClick(string assetName);
		
		// Records an impression for this ad.
		void RecordImpression();
	}
}

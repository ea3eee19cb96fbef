using System;

namespace GoogleMobileAds.Api
{
	// Enum used to represent different types of purchase resolution.
	public enum PurchaseResolutionType
	{
		// Purchase failed or invalid receipt.
		Failure,

		// Purchase successful.
		Success,

		// User cancelled the purchase.
		Cancelled,

		// A new purchase for an already owned product.
		InvalidProduct,
	}
}

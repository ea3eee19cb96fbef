using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// Client interface to create NativeExpressAd.
	internal interface INativeExpressAdClient
	{
		// Occurs when a an ad is loaded.
		event EventHandler<EventArgs> OnAdLoaded;

		// Occurs when an ad fails to load. When this happens, the caller may want to
		// check error parameters to find out what happened.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// Occurs when an ad opens an overlay that covers the screen.
		event EventHandler<EventArgs> OnAdOpening;

		// Occurs when the user returns to the app after viewing an ad's destination URL.
		event EventHandler<EventArgs> OnAdClosed;

		// Occurs when a user clicks on an ad that would launch another application (such
		// as the Market).
		event EventHandler<EventArgs> OnAdLeavingApplication;

		// Create NativeExpress ads
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
		                        AdPosition position);

		// Load ads
		void LoadAd(AdRequest request);

		// Show NativeExpress ads
		void ShowNativeExpressAdView();
		
		// Hide NativeExpress ads
		void HideNativeExpressAdView();

		// Destroy NativeExpress ads
		void DestroyNativeExpressAdView();
	}
}

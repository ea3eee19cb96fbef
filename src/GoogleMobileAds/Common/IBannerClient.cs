using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// Client interface to create banner ad.
	internal interface IBannerClient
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

		// Create banner ads
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		// Load ads
		void LoadAd(AdRequest request);

		// Show banner ads
		void ShowBannerView();
		
		// Hide banner ads
		void HideBannerView();

		// Destroy banner ads
		void DestroyBannerView();
	}
}

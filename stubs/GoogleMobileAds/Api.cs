// Stand-in for the Google Mobile Ads SDK types, not its code: the types that the interfaces in
// src/GoogleMobileAds name; nothing calls them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

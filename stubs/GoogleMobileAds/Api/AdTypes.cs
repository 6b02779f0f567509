// The Google Mobile Ads plugin's own types that its interfaces in src/GoogleMobileAds/Common name,
// in their plainest form (no registry serves the plugin).
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

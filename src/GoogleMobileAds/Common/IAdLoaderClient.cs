namespace GoogleMobileAds.Common {
  using System;
  using GoogleMobileAds.Api;

  // This interface provides communication from the Unity plugin to the native AdLoader.
  public interface IAdLoaderClient {
    // This event handler receives an Ad failed to load event.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // This event handler receives a custom native template ad loaded event.
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    // Start loading an ad.
    void LoadAd(AdRequest request);
  }
}

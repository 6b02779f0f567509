namespace GoogleMobileAds.Common {
  using System;
  using GoogleMobileAds.Api;

  // This interface provides communication from the Unity plugin to the native InterstitialAd.
  public interface IInterstitialClient {
    // This event handler receives an Ad loaded event.
    event EventHandler<EventArgs> OnAdLoaded;

    // This event handler receives an Ad failed to load event.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // This event handler receives an Ad opened an overlay that covers the screen event.
    event EventHandler<EventArgs> OnAdOpening;

    // This event handler receives an Ad closed event.
    event EventHandler<EventArgs> OnAdClosed;

    // This event handler receives an Ad left the application event.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Create and prepares an ad request.
    void CreateInterstitialAd(string adUnitId);

    // Start loading an ad in the InterstitialAd.
    void LoadAd(AdRequest request);

    // True iff the interstitial has been loaded.
    bool IsLoaded();

    // Display an interstitial ad on the screen.
    void ShowInterstitial();

    // Destroy the interstitial ad.
    void DestroyInterstitial();
  }
}

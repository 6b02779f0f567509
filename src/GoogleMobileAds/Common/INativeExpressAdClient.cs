namespace GoogleMobileAds.Common {
  using System;
  using GoogleMobileAds.Api;

  // This interface provides communication from the Unity plugin to the native NativeExpressAdView.
  public interface INativeExpressAdClient {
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

    // Creates a NativeExpressAdView.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

    // Creates a NativeExpressAdView.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

    // Start loading an ad in the NativeExpressAdView.
    void LoadAd(AdRequest request);

    // Display the NativeExpressAdView in its configured position.
    void ShowNativeExpressAdView();

    // Hide the NativeExpressAdView from the user.
    void HideNativeExpressAdView();

    // Destroy the NativeExpressAdView.
    void DestroyNativeExpressAdView();
  }
}

namespace GoogleMobileAds.Common {
  using System;
  using GoogleMobileAds.Api;

  // This interface provides communication from the Unity plugin to the native BannerView.
  public interface IBannerClient {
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

    // Creates a BannerView.
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    // Creates a BannerView.
    void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

    // Start loading an ad in the BannerView.
    void LoadAd(AdRequest request);

    // Display the banner in its configured position.
    void ShowBannerView();

    // Hide the banner from the user.
    void HideBannerView();

    // Destroy the banner.
    void DestroyBannerView();
  }
}

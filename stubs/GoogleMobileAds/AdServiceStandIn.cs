// Stand-in for the ad service behind the Google Mobile Ads plugin: a banner or an interstitial that
// logs what it is asked. Loads succeed at once; a shown interstitial is closed at once.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public class AdServiceStandIn : IBannerClient, IInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => Create(adUnitId);

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) => Create(adUnitId);

        public void CreateInterstitialAd(string adUnitId) => Create(adUnitId);

        private void Create(string id)
        {
            adUnitId = id;
            Debug.Log("Ad " + adUnitId + ": created");
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Ad " + adUnitId + ": loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void ShowBannerView() => Debug.Log("Ad " + adUnitId + ": shown");

        public void HideBannerView() => Debug.Log("Ad " + adUnitId + ": hidden");

        /// <summary>
        /// The close is raised inside this call, so AllInOne's handler reloads before
        /// ShowInterstitial returns; a real interstitial stays open until the user closes it.
        /// </summary>
        public void ShowInterstitial()
        {
            loaded = false;
            Debug.Log("Ad " + adUnitId + ": shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Debug.Log("Ad " + adUnitId + ": closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void DestroyBannerView() => Debug.Log("Ad " + adUnitId + ": destroyed");

        public void DestroyInterstitial() => Debug.Log("Ad " + adUnitId + ": destroyed");
    }
}

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

/// <summary>
/// The ads: a bottom banner and an interstitial, both loaded at start. Reached through the static
/// Instance.
/// </summary>
public class AllInOne : MonoBehaviour
{
    public static AllInOne Instance;

    public string bannerId;

    public string interstitialId;

    private IBannerClient banner;

    private IInterstitialClient interstitial;

    void Awake()
    {
        if (Instance == null)
            Instance = this;

        banner = new AdServiceStandIn();
        banner.CreateBannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest());

        interstitial = new AdServiceStandIn();
        interstitial.CreateInterstitialAd(interstitialId);
        // A shown interstitial is used up, so the next one loads once it is closed.
        interstitial.OnAdClosed += (sender, args) => interstitial.LoadAd(new AdRequest());
        interstitial.LoadAd(new AdRequest());
    }

    public void ShowBanner()
    {
        banner.ShowBannerView();
    }

    public void HideBanner()
    {
        banner.HideBannerView();
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
            interstitial.ShowInterstitial();
    }
}

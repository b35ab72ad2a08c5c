using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner on the object tagged "Ads". The object outlives scene loads so later scenes can hide,
/// show and destroy the same banner.
/// </summary>
public class BannerAd : MonoBehaviour
{
    // Placeholder: no real ad unit id is kept in these scripts.
    public string adUnitId = "banner-ad-unit-placeholder";
    private BannerView bannerView;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void RequestBanner()
    {
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    public void DestroyAd2()
    {
        bannerView.Destroy();
    }
}

// Stand-in for the Google Mobile Ads plugin's API (not the plugin or the ad network): the members
// BannerAd and Ads call, each handed on to the stand-in platform client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public class AdRequest
    {
        private AdRequest() { }

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        /// <summary>
        /// The client here only writes each step on the console, while the plugin builds a client
        /// for the platform it runs on.
        /// </summary>
        private readonly IGoogleMobileAdsBannerClient client = new StandInAdClient("banner");

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) =>
            client.CreateBannerView(adUnitId, adSize, position);

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public void Show() => client.ShowBannerView();

        public void Hide() => client.HideBannerView();

        public void Destroy() => client.DestroyBannerView();
    }

    public class InterstitialAd
    {
        private readonly IGoogleMobileAdsInterstitialClient client = new StandInAdClient("interstitial");

        public InterstitialAd(string adUnitId) => client.CreateInterstitialAd(adUnitId);

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public bool IsLoaded() => client.IsLoaded();

        public void Show() => client.ShowInterstitial();

        public void Destroy() => client.DestroyInterstitial();
    }
}

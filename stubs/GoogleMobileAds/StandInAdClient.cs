// Stand-in for the ad network's platform client (not the network): no ad is fetched or drawn.
// It keeps each ad's state and writes each step on the console, as a phone would show it; an ad
// is loaded once its request is made, and a destroyed ad does nothing more.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly string kind;
        private string state = "none";

        public StandInAdClient(string kind) => this.kind = kind;

        private void Step(string next, string detail = "")
        {
            if (state == "destroyed")
                return;
            state = next;
            Console.WriteLine("[ad] " + kind + " " + next + detail);
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) =>
            Step("created", " " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at " + position);

        public void CreateInterstitialAd(string adUnitId) => Step("created", " " + adUnitId);

        public void LoadAd(AdRequest request) => Step("loaded");

        public void ShowBannerView() => Step("shown");

        public void HideBannerView() => Step("hidden");

        public void DestroyBannerView() => Step("destroyed");

        public bool IsLoaded() => state == "loaded";

        public void ShowInterstitial() => Step("shown");

        public void DestroyInterstitial() => Step("destroyed");
    }
}
